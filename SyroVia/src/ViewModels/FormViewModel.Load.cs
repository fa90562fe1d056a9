using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Data.Repositories;
using SyroVia.FormControls;
using SyroVia.FormControls.Charts;
using SyroVia.FormControls.Events;
using SyroVia.FormControls.Expressions;
using SyroVia.Localisation;
using Dalrinor.Protobuf;
using ViewState = SyroVia.FormControls.ViewState;

namespace SyroVia.ViewModels
{
    public partial class FormViewModel : ViewModelBase, IDisposable
    {
        /// <summary>
        /// Builds (or rebuilds) the view for one display size and returns its state.
        /// HasLoadedControlStates separates a first load, which runs default values, deferred
        /// change events, all expressions and AfterLoad, from a reload of the same instance, which
        /// only reapplies appearance expressions.
        /// </summary>
        internal async Task<ViewState> LoadAsync(Size availableSize, Size constraint)
        {
            using var profiler = new StopwatchProfiler("FormViewModel.LoadAsync", true);

            #region Load Data

            var formRepository = new FormRepository();
            var formVersionRepository = new FormVersionRepository();
            var formDataRepository = new FormDataRepository();
            var userGroupRepository = new UserGroupRepository();
            var configurationRepository = new ConfigurationRepository();

            var formVersion = await formVersionRepository.LoadFormAsync(_renderState.FormId);
            profiler.Print("LoadFormAsync");

            var form = await formRepository.LoadAsync(_renderState.FormId);
            profiler.Print("LoadAsync");

            SessionStateManager.Current.CurrentForm = form;
            SessionStateManager.Current.CurrentFormDataId = _recordIndexId;
            _renderState.IsKeyForm = await ExistingMediaItems(SessionStateManager.Current.CurrentRecord?.RecordTypeId ?? _recordTypeId, _renderState.FormId);
            profiler.Print("IsFormKeyForm");

            var formData = (FormData)null;
            foreach (var additionalForm in _valueChangedHandlers)
                additionalForm.Initialise(_renderState, _valueChangedHandlers);
            profiler.Print("AfterWork");

            #endregion

            #region Evaluate Before Expression

            // If we're loading this form for "the first time" then we need to evaluate anything that has to be done before anything is rendered, e.g. dynamically hiding pages
            // We don't need to do this if we've already loaded this form once i.e. we've "reloaded" the same form
            // e.g. if the same form needs to be canvas scaled we don't want to set it to evaluate again

            bool evaluteAfterLoad = _renderState.HasLoadedControlStates == false;

            // The same first-load check is repeated here rather than reading evaluteAfterLoad,
            // which has the same value at this point.
            if (!string.IsNullOrEmpty(formVersion.DesignProto.BeforeLoad) && _renderState.HasLoadedControlStates == false)
                _expressionManager.Evaluate<bool>(formVersion.DesignProto.BeforeLoad, ControlScope.Root);

            #endregion

            #region Load Data

            var recordIndexId = _renderState.RecordIndexId;
            if (recordIndexId != null && IsReadOnly == false)
            {
                formData = await formDataRepository.LoadLatestAsync(_renderState.FormId, recordIndexId.Value);
                profiler.Print("LoadLatestAsync");
            }
            else if (IsReadOnly) // Load the dynamically presented form
            {
                formData = await formDataRepository.LoadAsync(_recordIndexId.Value);
                profiler.Print("LoadLatestAsync_ReadOnly");
                _renderState.CurrentVersion = formData.Version;
            }

            // A CurrentVersion of zero means no version was pinned, so the latest version is used.
            // In read-only mode it was just taken from the saved data, so the form shows the
            // version the data was entered against.
            if (_renderState.CurrentVersion == 0)
            {
                //load latest version
                formVersion = await formVersionRepository.LoadFormAsync(_renderState.FormId);
            }
            else
            {
                //load specified version
                formVersion = await formVersionRepository.LoadFormAsync(_renderState.FormId, _renderState.CurrentVersion);
            }
            profiler.Print("LoadFormAsync");

            // Either lookup can return null when the requested version is not stored on the
            // device, so loading stops here before any state is changed.
            if (formVersion == null)
                throw new System.ArgumentException(AppResources.MissingFormMessage);

            // This call is not awaited, so it runs alongside the rest of the load.
#if ENTRY_STATISTICS_OF_ANOTHER_APP_VERSION // UpdateEntryStatisticsAsync exists nowhere in this app
            UpdateEntryStatisticsAsync(formVersion);
            profiler.Print("UpdateEntryStatisticsAsync");
#endif

            #endregion

            #region Initialise Form

            var formComponents = GetBestDesignForScreen(formVersion, availableSize);
            profiler.Print("GetFormComponents");

            var constraintValue = constraint;

            // A zero constraint means the caller gave no target size, so the design's own
            // resolution is used. For example, a 1024x768 design gives a 1024x768 view state.
            if (constraintValue == Size.Zero)
                constraintValue = new Size(formComponents.ResolutionX, formComponents.ResolutionY);

            // Build new state for the view
            var viewState = new ViewState(constraintValue);

            // Store the view state on the form instance
            if (_renderState.ViewStates.ContainsKey(constraintValue) == false)
            {
                _renderState.ViewStates.Add(constraintValue, viewState);
            }            
            else
            {
                _renderState.ViewStates[constraintValue] = viewState;
            }
            
            _renderState.CurrentViewSize = constraintValue;
            ActivityMonitor.Current.IsTrackingActivity = form.RecordUserActivity;
            _renderState.FormName = form.Name;
            // This records the version actually loaded, so a later load of this instance asks for
            // the same version.
            _renderState.CurrentVersion = formVersion.Version;

#if THUMBNAIL_OPTIONS_OF_ANOTHER_APP_VERSION // ThumbOptions (thumbnail options) exist nowhere in this app
            await ThumbOptions.InitialiseAsync(CompanyId, FormInstance.RecordIndexId, formVersion.DesignProto.Resources);
#endif

            profiler.Print("ThumbnailOptions");

            var usersGroups = (await userGroupRepository.ListGroupsForUserAsync(SessionStateManager.Current.CurrentUser.UserId)).ToList();
            profiler.Print("Users Groups");

            _expressionManager.SetUsersGroups(usersGroups);

            // The signed-in user's values (with the user's own record) and the current record's,
            // after the form data is loaded, for formulas such as [UserFirstName] or [Surname].
            var user = await new UserRepository().LoadAsync(SessionStateManager.Current.CurrentUser.UserId);
            var userRecordId = SessionStateManager.Current.CurrentUser.ServerRecordIndexId;
            _expressionManager.SetUserValues(user, userRecordId == null ? null : await new RecordIndexRepository().LoadCurrentAsync(userRecordId.Value));
            _expressionManager.SetRecordIndexValues(SessionStateManager.Current.CurrentRecord);

            var expressionManager = _expressionManager;        
#if FORM_INSTANCES_OF_ANOTHER_APP_VERSION // the FormInstance table its query joins exists nowhere in this app
            var instanceCounts = await formRepository.ListFormInstanceCountsAsync(_renderState.RecordIndexId);
#else
            var instanceCounts = new Dictionary<string, FormInstanceCount>();
#endif
            expressionManager.SetInstanceCounts(instanceCounts);

            profiler.Print("ExpressionManager Data");

            _dicCriteria = new Dictionary<string, IList<string>>(StringComparer.OrdinalIgnoreCase);
            _renderState.PriorId = formData?.IdForPrior;
            // The last-edit date is kept only when showing saved data read-only. When editing, it
            // is cleared.
#if DATA_LABEL_OF_ANOTHER_APP_VERSION // LastEditDate and UpdateDataLabel exist nowhere in this app
            LastEditDate = IsReadOnly ? formData?.LastEditDate : default(DateTime?);
#endif

            var formControlFactory = new FormControlFactory(formVersion.DesignProto.Themes, _imageLoader, _renderState, _mediaItemExtractionController, _languageController, _groupMemberController, _expressionManager, new FormControlEvents(ProcessActionAsync, UpdateFormHeight, PropagateControlValueChange, ShowInAddMediaView, ViewMediaItemAsync), _filteredListViewController, _dictionaryRepository);

            if (!string.IsNullOrWhiteSpace(formComponents.BackColor))
            {
                var color = (Color)new ColorTypeConverter().ConvertFromInvariantString(formComponents.BackColor);
                _renderState.ErrorBackgroundColor = color;
                viewState.BackgroundColor = color;
            }

            viewState.HorizontalAlignment = AlignmentConversion.ConvertAlignmentToHorizontalLayoutAlignment(formComponents.Alignment);
            viewState.ViewDetails = $"{formComponents.Name} {formComponents.ResolutionX}x{formComponents.ResolutionY}";

            // Page controls are grouped by page index here and excluded from the list of controls
            // that are built directly.
            var controlsByPageIndex = formComponents.Controls.GroupBy(x => x.ParentID).ToDictionary(x => x.Key, x => x.ToList());
            var nonPageControls = formComponents.Controls.Where(x => x.ParentID == 0);
            var orderedControls = formComponents.Controls.Where(x => x.ParentID == 0).OrderBy(x => x.ZIndex).ToList();

            //  Get the data for data bound controls
            var data = formData?.DataProto.Controls;

            var deferredValueControlEvents = new Dictionary<string, Action>();
            profiler.Print("PreputForFormControlConstruction");

            #endregion

            #region Control Seeding

            // The first control in z-order with a non-zero seed sets the seed. If none has one,
            // null is passed.
            _expressionManager.SetSeed(orderedControls.FirstOrDefault(x => x.Seed != 0)?.Seed);
            profiler.Print("SetSeed");

            //  Add any control files to their parent component (we need to do this as we don't store control files along with the control itself. They're linked to a parent via their guids)
            if (data != null)
            {
                // Each data entry's file whose original name matches the control's chart source
                // name is copied onto the data entry with that control's id. Only controls with an
                // id are considered, and each match is appended again every time this loop runs.
                foreach (var control in orderedControls.Where(x => !string.IsNullOrEmpty(x.ControlID)))
                {
                    foreach (var d in data)
                    {
                        var file = d.Files.FirstOrDefault(x => string.Equals(x.OriginalName, control.Chart.SourceName, StringComparison.CurrentCultureIgnoreCase));

                        if (file != null)
                            data.FirstOrDefault(a => a.ControlID.ToString() == control.ControlID)?.Files.Add(file);
                    }
                }
            }
            profiler.Print("ControlFileSeeding");

            #endregion

            #region BuildControls

            // The deferredValueControlEvents dictionary is filled here and used only on a first
            // load, after default expressions have run.
            PopulatePanels(form, viewState, _dicCriteria, formControlFactory, nonPageControls, data, deferredValueControlEvents, controlsByPageIndex);
            profiler.Print("BuildControls");

            #endregion

            profiler.Print("UpdateDataLabel");

#if DATA_LABEL_OF_ANOTHER_APP_VERSION // LastEditDate and UpdateDataLabel exist nowhere in this app
            UpdateDataLabel(form.Name, formData?.LastEditDate, formData?.LastEditBy, formData?.DisplayDate);
#endif

            profiler.Print("form.Name");

            // Detail forms are linked using the record indices gathered while building the
            // controls, so this must come after BuildControls.
#if DETAIL_FORMS_OF_ANOTHER_APP_VERSION // AssociateDetailFormControlsAsync exists nowhere in this app
            await AssociateDetailFormControlsAsync(_recordIndices, formVersionRepository, formDataRepository);
            profiler.Print("AssociateDetailFormControlsAsync");
#endif

            if (_renderState.HasLoadedControlStates == false)
            {
                profiler.Print("ActionableEvents starting");

                // Controls whose value change is deferred are left out, so only the remaining
                // input values count as value providers for default and main expression
                // evaluation.
                var valueProviderIds = new HashSet<string>(_renderState
                    .ControlStates
                    .Where(x => x.CanHoldData)
                    .Select(x => x.ControlName).Except(deferredValueControlEvents.Keys));

                profiler.Print("valueProviderIds");

                //  Change: Need to do this or change events happen before events for the subcomponent itself (we want them the other way around)
                _expressionManager.EvaluateDefaultExpressions(valueProviderIds);

                profiler.Print("valueProvidersDiscovered");


                //  Fire value entered changed events
                foreach (var controlEvent in deferredValueControlEvents)
                    controlEvent.Value();

                profiler.Print($"{deferredValueControlEvents.Count} deferredValueControlEvents done");

                //  Now load up the expression manager with all of the value entry controls such that they can supply value
                _expressionManager.EvaluateExpressions(valueProviderIds);

                profiler.Print("evaluateExpressions");

                //  Now do onLoaded for everything. This is needed as SOME expression types really are supposed to happen after on loaded (i.e. appearance)
                foreach (var additionalForm in _valueChangedHandlers)
                    additionalForm.OnLoaded();

                profiler.Print("afterWorkOnLoaded");

                // And finally hide any dynamic pages
                if (!string.IsNullOrEmpty(formVersion.DesignProto.AfterLoad) & evaluteAfterLoad)
                    _expressionManager.Evaluate<bool>(formVersion.DesignProto.AfterLoad, ControlScope.Root);
            }
            else
            {
                // On a reload, control values come from saved state, but hide and show results are
                // not stored in that state, so only appearance expressions are evaluated again.
                _expressionManager.EvaluateExpressions(ExpressionType.Appearance); // Apply any hide expressions as these aren't recorded in the form control state
            }

            // This is set only after every step above has finished, so a failure part way through
            // leaves the next load treated as a first load.
            _renderState.HasLoadedControlStates = true;

            return viewState;
        }
    }
}
