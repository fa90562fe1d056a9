using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;

namespace SyroVia.Data.Repositories
{
    /// <summary>
    /// Represents a repository for data related to <see cref="Data.Models.Form"/>.
    /// </summary>
    internal class FormRepository : RepositoryBase, IFormRepository
    {
        
        public FormRepository() : base()
        {
            
        }

        /// <summary>
        /// Creates and persists a group of <see cref="Data.Models.Form"/> parsed from the supplied data.
        /// </summary>
        /// <param name="startFromOrder">Indicates whether or not to save the order of the forms
        /// as they appear in the protobuf payload.</param>
        /// <returns>The task that requests the database inserts of <paramref name="forms"/>.</returns>
        public Task CreateAllAsync(IEnumerable<Dalrinor.Protobuf.XForm> forms, bool startFromOrder = true)
        {
            return Database.GetConnection()
                .RunInTransactionAsync((conn) =>
                {
                    foreach (var model in forms)
                    {
                        conn.InsertOrReplace(this.ConvertToModel(model));
                    }
                });
        }
        /// <summary>
        /// Creates and persists a <see cref="Data.Models.Form"/> parsed from the supplied data.
        /// </summary>
        public async Task<bool> CreateAsync(Dalrinor.Protobuf.XForm form)
        {
            try
            {
                // The form's primary key decides the match, so a form sent again overwrites its
                // stored row and a new one is added.
                await Database.GetConnection().InsertOrReplaceAsync(this.ConvertToModel(form)).ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Error parsing payload for Form with FormId: " + form.FormID, ex);
            }
            return false;
        }

        public async Task<Data.Models.Form> LoadAsync(Guid formID)
        {
            // Returns null when no form has this id.
            return await Database.GetConnection().FindAsync<Data.Models.Form>(formID)
                .ConfigureAwait(false);
        }

        public async Task<Data.Models.Form> LoadByNameOrNullAsync(string formName)
        {
            // Without an ORDER BY, any one row may be picked when several forms share a name. When
            // none match, the result is null.
            var form = await Database.GetConnection()
                .QueryAsync<Data.Models.Form>("SELECT * FROM Form WHERE Name = ? LIMIT 1;", formName)
                .ConfigureAwait(false);

            return form.FirstOrDefault();
        }

        /// <summary>
        /// Deletes the specified <see cref="Data.Models.Form"/> from the database.
        /// </summary>
        public async Task<bool> DeleteAsync(Guid formId)
        {
            try
            {
                //Delete Form
                await Database.GetConnection()
                                .ExecuteAsync("DELETE FROM Form WHERE FormId = ?;", formId)
                                .ConfigureAwait(false);
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error($"Error deleting Form with FormId: {formId}", ex);
            }
            return false;
        }

        public async Task<IDictionary<string, FormInstanceCount>> ListFormInstanceCountsAsync(int? taskID)
        {
            // When taskID is null, the parameter becomes SQL NULL. "= NULL" matches no row, so the
            // result is an empty dictionary. Only instances with MobileInd = 1 are included.
            var formInstanceCounts = await Database.GetConnection()
                .QueryAsync<FormInstanceCount>(@"SELECT Form.Name AS Name, COUNT(*) AS InstanceCount
                                                FROM Form INNER JOIN FormInstance ON Form.FormId = FormInstance.FormId
                                                WHERE FormInstance.MobileInd = 1 AND FormInstance.TaskID = ?
                                                GROUP BY Form.Name ORDER BY Form.LastEditDate DESC", taskID)
                .ConfigureAwait(false);

            // Lookups ignore case. Two names that differ only by case would come from separate
            // GROUP BY rows and make ToDictionary throw.
            return formInstanceCounts.ToDictionary(key => key.Name, value => value, System.StringComparer.OrdinalIgnoreCase);
        }

        private Form ConvertToModel(Dalrinor.Protobuf.XForm form)
        {
            return new Form()
            {
                FormId = form.FormID.ToGuid(),
                Name = form.Name,
                IsMultiTrack = form.MultiTrack,
                ActiveVersion = form.ActiveVersion,
                RecordUserActivity = form.RecordUserActivity,
                DataDisplayMode = ConvertToDataDisplayMode(form.TabDisplay),
                SaveOptions = ConvertToSaveOptions(form.TabDisplay),
            };
        }

        private FormDataDisplayMode ConvertToDataDisplayMode(Dalrinor.Protobuf.XTabDisplay tabDisplay)
        {
            // Any other value, including a display value combined with a Sealn flag, falls
            // through to None.
            var result = FormDataDisplayMode.None;
            switch (tabDisplay)
            {
                case Dalrinor.Protobuf.XTabDisplay.ShowAll:
                    result = FormDataDisplayMode.All;
                    break;
                case Dalrinor.Protobuf.XTabDisplay.ShowLast:
                    result = FormDataDisplayMode.Latest;
                    break;
                // ShowCurrent and ShowNone show no data, the same as the fallback.
                case Dalrinor.Protobuf.XTabDisplay.ShowCurrent:
                case Dalrinor.Protobuf.XTabDisplay.ShowNone:
                    result = FormDataDisplayMode.None;
                    break;
                // Every lock variant collapses to a single Locked mode. How the lock saves is
                // decided separately in ConvertToSaveOptions.
                case Dalrinor.Protobuf.XTabDisplay.SealnStop:
                case Dalrinor.Protobuf.XTabDisplay.SealnNew:
                case Dalrinor.Protobuf.XTabDisplay.SealnLoad:
                    result = FormDataDisplayMode.Locked;
                    break;
                default:
                    break;
            }
            return result;
        }

        private FormSaveOptions ConvertToSaveOptions(Dalrinor.Protobuf.XTabDisplay tabDisplay)
        {
            // Only SealnStop gives SingleLock. SealnNew and SealnLoad are displayed as Locked
            // but still save with Standard.
            return tabDisplay == Dalrinor.Protobuf.XTabDisplay.SealnStop
                        ? FormSaveOptions.SingleLock
                        : FormSaveOptions.Standard;
        }

    }
}
