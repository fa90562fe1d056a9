using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading.Tasks;

using Expressive;

using Xamarin.Forms;

using Dalrinor.Expressions;
using Dalrinor.Protobuf;

using SyroVia.Common;
using SyroVia.Controls;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.Diagnostics;
using SyroVia.FormControls;
using SyroVia.FormControls.Items;
using SyroVia.Views;

namespace SyroVia.ViewModels
{
    /// <summary>
    /// View model for the <see cref="FormView"/> page.
    /// </summary>
    public partial class FormViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Gives the new record its group memberships: from the membership control if the form has
        /// one, otherwise the current user's groups.
        /// </summary>
        private async Task UpdateRecordGroup(RecordIndex recordIndex, int? parentRecordId)
        {
            ControlState membershipControlState = _renderState.ControlStates.FirstOrDefault(item => item.HasGroupItems);
            if (membershipControlState != null)
            {
                RecordGroupRepository repository = new RecordGroupRepository();

                foreach (Item itemItem in membershipControlState.AllItems)
                {
                    // Every item is written, selected or not, so stored memberships end up
                    // matching the control: selected items are created and cleared ones deleted.
                    if (itemItem.IsSelected)
                        await repository.CreateAsync(recordIndex.RecordIndexId, itemItem.Id);
                    else
                        await repository.DeleteAsync(recordIndex.RecordIndexId, itemItem.Id);
                }
            }

            // The user's groups are copied only when the form has no membership control and the
            // record has no parent. A membership control always wins, even with nothing selected.
            if (membershipControlState != null || parentRecordId.HasValue) return;
            RecordGroupRepository recordGroupRepository = new RecordGroupRepository();
            UserGroupRepository userGroupRepository = new UserGroupRepository();

            var userGroup = await userGroupRepository.ListForUserAsync(SessionStateManager.Current.CurrentUser.UserId);
            foreach (UserGroup group in userGroup)
            {
                await recordGroupRepository.CreateAsync(recordIndex.RecordIndexId, group.GroupId);
            }
        }

        #region Private Methods //////////////////////////////////////////

#if DICTIONARY_TARGETS_OF_ANOTHER_APP_VERSION // dictionary targets, DialogNotification, FinishEditOnBackground, IndexControl, ConfigurationControl and mExpressionEvaluator exist nowhere in this app
        /// <summary>
        /// Retrieves custom dictionary values and assigns them to their associated diagnostic items.
        /// </summary>
        private async Task GetCustomDictionary(List<DiagnosticsItem> myDiagnostics)
        {
            RecordIndexRepository    RecordIndexRepo        = new RecordIndexRepository()   ;
            UserRepository           UserRepo               = new UserRepository()          ;
            var                      Dictionaries           = await new DictionaryRepository().ListAsync();

            // Iterate all default items
            foreach (IGrouping<int, Data.Models.Dictionary> ThisDictionary in Dictionaries.Where(item => item.DataModelType == DataModelType.Dictionary).GroupBy(item => (int)item.Target))
                await UpdateDiagnosticItems(myDiagnostics, ThisDictionary, RecordIndexRepo, UserRepo);

            // Iterate for each form
            foreach (IGrouping<Guid, Data.Models.Dictionary> ThisDictionary in Dictionaries.Where(item => item.DataModelType == DataModelType.FormDictionary).GroupBy(item => item.FormUcid))
                await UpdateDiagnosticItems(myDiagnostics, ThisDictionary, RecordIndexRepo, UserRepo);

            // Other diagnostic items
            foreach (Data.Models.Dictionary ThisDictionary in Dictionaries.Where(item => item.Target == eDictionaryTarget.Diagnostics))
                myDiagnostics.Add(new DiagnosticsItem(ThisDictionary.Name, ThisDictionary.Value, "diag_custom_item"));
        }

        /// <summary>
        /// Clears the content of the form.
        /// </summary>
        private async Task ClearForm()
        {
            ActivityMonitor.Current.NotifyActivity(UserActivityType.ClearMessageDisplayed, mRecordIndexId);
            // The dialog is shown on the main thread. Unwrap turns the nested task into the user's
            // yes/no answer.
            bool Confirmed = await ThreadHelper.RunOnMainThreadAsync(() => DialogNotification.DisplayAsync(AppResources.DialogFormTitle, AppResources.DialogFormClearPrompt, AppResources.ButtonYes, AppResources.ButtonNo)).Unwrap();
            // The answer is logged before it is checked, so cancelled and confirmed prompts both
            // record a reply.
            ActivityMonitor.Current.NotifyActivity(UserActivityType.ClearMessageAnswered, mRecordIndexId);
            if (!Confirmed)
            {
                ActivityMonitor.Current.NotifyActivity(UserActivityType.FormClearCanceled, mRecordIndexId);
                return;
            }

            // The busy flag is raised only after the user confirms, so a cancelled prompt never
            // shows the busy state.
            IsBusy = true;

            ActivityMonitor.Current.NotifyActivity(UserActivityType.FormClearStarted, mRecordIndexId);
            // The final true argument is what turns this finish-edit pass into a clear.
            await FinishEditOnBackground(new FormRepository(), new FormDataRepository(), false, null, null, null, true);
            ActivityMonitor.Current.NotifyActivity(UserActivityType.FormClearCompleted, mRecordIndexId);

            IsBusy = false;
        }

        /// <summary>
        /// Set the values for each control from the supplied section.
        /// </summary>
        private async Task SetValues(FormVersionRepository formVersionRepo, KeyValuePair<string, IList<string>> section, FormData externalFormData)
        {
            FormVersion   ExternalFormVersion             = await formVersionRepo.LoadFormAsync(section.Key, externalFormData.Version);
            if (ExternalFormVersion != null)
            {
                foreach (string Value in section.Value)
                {
                    object         CurrentValue           = null                                               ;
                    string         ControlName            = Value                                              ;

                    // An entry ending in the index prefix asks for the control's index value. The
                    // suffix is cut off to find the control, but the full entry is kept for the
                    // external key.
                    bool           IndexImport            = Value.EndsWith(IndexControl.Prefix)          ;
                    if (IndexImport)
                        ControlName                       = Value.Substring(0, Value.Length - 6);

                    // Only the first view of the external form's design is searched for the
                    // control.
                    XControl       FormControl            = ExternalFormVersion.DesignProto.Views.First().Controls.FirstOrDefault(xControl => xControl.ControlName == ControlName);

                    // The user, timestamp and display-date names read the external record's
                    // metadata instead of control data. They are matched ignoring case.
                    if (string.Equals(Value, ConfigurationControl.UserIdentifierName, StringComparison.OrdinalIgnoreCase))
                    {
                        CurrentValue                      = externalFormData.LastEditBy;
                    }
                    else if (string.Equals(Value, ConfigurationControl.TimeStampName, StringComparison.OrdinalIgnoreCase))
                    {
                        // Edit dates are converted to local time. A missing display date stays
                        // null.
                        CurrentValue                      = externalFormData.LastEditDate.ToLocalTime();
                    }
                    else if (string.Equals(Value, ConfigurationControl.DisplayDateName, StringComparison.OrdinalIgnoreCase))
                    {
                        CurrentValue                      = externalFormData.DisplayDate?.ToLocalTime();
                    }
                    else
                    {
                        // If the control is not found, ControlID is null, TryParse fails and the
                        // value stays null.
                        if (int.TryParse(FormControl?.ControlID, out int controlId) && (FormControl != null))
                        {
                            XControlData ControlData      = externalFormData.DataProto.Controls.FirstOrDefault(item => item.ControlId == controlId);
                            if (ControlData != null)
                            {
                                // The tag is overridden for every control type except media. A
                                // media control's tag is overridden only on an index import.
                                bool OverrideTag          = !(FormControl.ControlType == XControlType.MediaControl) || IndexImport;
                                CurrentValue              = SetControlData(FormControl, ControlData, false, OverrideTag);
                            }
                        }
                    }

                    // The value is set even when it is null, so every mapped name exists in the
                    // evaluator. The key is the section key, TagPrefix and the full entry, e.g.
                    // "F" + TagPrefix + "Name".
                    mExpressionEvaluator.SetExternalValue(section.Key + TagPrefix + Value, CurrentValue);
                }
            }
            else
                LogService.Error("Failed to apply mapping for external form " + section.Key + " - Could not locate matching form version!");
        }
#endif
        #endregion
    }
}
