using System.Collections.Generic;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;

namespace SyroVia.Data.Repositories
{
    /// <summary>
    /// Represents a repository for data related to <see cref="FormGroup"/>.
    /// </summary>
    internal class FormGroupRepository : RepositoryBase
    {

        public FormGroupRepository() : base()
        {
        }

        /// <summary>
        /// Creates and persists a group of <see cref="FormGroup"/> parsed from the supplier data.
        /// </summary>
        /// <param name="formGroups">The set of form groups to create.</param>
        /// <returns>The task that requests the database inserts of <paramref name="formGroups"/>.</returns>
        internal Task CreateAllAsync(IEnumerable<Dalrinor.Protobuf.XFormGroup> formGroups)
            => Database.GetConnection()
                        .RunInTransactionAsync((conn) =>
                        {
                            foreach (Dalrinor.Protobuf.XFormGroup model in formGroups)
                            {
                                conn.Delete<FormGroup>(model.FormGroupID);
                                conn.Insert(this.ConvertToModel(model));
                            }
                        });

        /// <summary>
        /// Creates and persists a <see cref="FormGroup"/> parsed from the supplied data.
        /// </summary>
        /// <param name="formGroup">The form group to create.</param>
        internal async Task<bool> CreateAsync(Dalrinor.Protobuf.XFormGroup formGroup)
        {
            try
            {
                var connection = Database.GetConnection();

                // Deleting first means a group sent again replaces its stored row instead of
                // failing on the key; when no row has that id, the delete affects nothing and the
                // insert still runs.
                await connection.DeleteAsync<FormGroup>(formGroup.FormGroupID)
                                .ConfigureAwait(false);
                                
                //Add it back to the database fresh
                await connection.InsertAsync(this.ConvertToModel(formGroup))
                                .ConfigureAwait(false);
                return true;
            }
            catch (System.Exception ex)
            {
                // Every failure here is logged and reported as false, so callers never see the
                // exception.
                LogService.Error("Error parsing payload for FormGroup with FormGroupId: " + formGroup.FormGroupID.ToString(), ex);
            }
            return false;
        }

        internal async Task<bool> DeleteAsync(int FormGroupId)
        {
            try
            {
                // When no row matches the id, nothing is deleted and the method still returns
                // true.
                await Database.GetConnection().ExecuteAsync("DELETE FROM FormGroup WHERE FormGroupId = ?", FormGroupId).ConfigureAwait(false);

                return true;
            }
            catch (System.Exception ex)
            {
                LogService.Error("Error deleting FormGroup with FormGroupId: " + FormGroupId.ToString(), ex);
            }
            return false;
        }

        private FormGroup ConvertToModel(Dalrinor.Protobuf.XFormGroup formGroup)
        {
            // The server id arrives in protobuf form and is turned into a Guid here, so it matches
            // the key type that Form uses.
            return new FormGroup()
            {
                FormGroupId = formGroup.FormGroupID,
                FormId = formGroup.FormID.ToGuid(),
                GroupId = formGroup.GroupID,
                LastEditBy = formGroup.LastEditBy,
                LastEditDate = formGroup.LastEditDate.ToDateTime(),
            };
        }

    }
}
