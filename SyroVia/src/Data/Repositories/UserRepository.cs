/*
 * Writes, deletes and looks up User rows in the SQLite database, turning each incoming XUser into
 * a User with one shared converter before any write. The batch write runs in a single transaction
 * and lets exceptions reach the caller. Single writes and deletes log any failure with the user id
 * and return false instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using Dalrinor.Protobuf;
using SyroVia.Data.Converters;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;

namespace SyroVia.Data.Repositories
{
    internal class UserRepository : RepositoryBase
    {
        private readonly XUserToUserConverter converter = new XUserToUserConverter();


        /// <summary>
        /// InsertOrReplace lets a user whose key is already stored overwrite that row, so a user
        /// repeated in the list ends up as its last copy.
        /// </summary>
        internal Task CreateAllAsync(IEnumerable<XUser> users) => Database.GetConnection().RunInTransactionAsync((SQLite.SQLiteConnection connection) => {
            foreach (XUser user in users)
            {
                connection.InsertOrReplace(converter.Convert(user));
            }
        });

        internal async Task<bool> CreateAsync(XUser user)
        {
            try
            {
                await Database.GetConnection().InsertAsync(converter.Convert(user)).ConfigureAwait(continueOnCapturedContext: false);
                return true;
            }
            catch (Exception exception)
            {
                LogService.Error("Failed to Save User " + user.UserID, exception);
                return false;
            }
        }

        internal async Task<bool> DeleteAsync(Guid userId)
        {
            try
            {
                // Returns true even when no row has this id, because the affected-row count is not
                // checked.
                await Database.GetConnection().ExecuteAsync("DELETE FROM User WHERE UserID = ?", new object[1] { userId }).ConfigureAwait(continueOnCapturedContext: false);
                return true;
            }
            catch (Exception exception)
            {
                LogService.Error("Failed to Delete User  " + userId.ToString(), exception);
                return false;
            }
        }

        internal Task<User> LoadAsync(Guid userId) => Database.GetConnection().FindAsync<User>(userId);
        public UserRepository() : base()
        {
        }
    }
}
