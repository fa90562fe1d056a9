/*
 * Stores user activity rows and trims the stored activity log. Trimming groups rows by device and
 * app version and, in one transaction, deletes up to the 100 oldest rows from each of at most two
 * such groups per call. Both methods catch and log failures instead of throwing.
 */
namespace SyroVia.Data.Repositories
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using Common;
    using Models;
    using Diagnostics;

    using Dalrinor.Protobuf;

    internal class UserActivityRepository : RepositoryBase
    {
        public UserActivityRepository() { }

        /// <summary>
        /// Returns false rather than throwing when the insert fails, after logging the exception.
        /// </summary>
        internal async Task<bool> CreateAsync(UserActivity activity)
        {
            try
            {
                await Database.GetConnection().InsertAsync(activity)
                    .ConfigureAwait(false);

                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Error adding user group", ex);

                return false;
            }
        }

        internal async Task SendActivityLogAsync()
        {
            // Nothing is trimmed while the current user has no data key.
            if (SessionStateManager.Current.CurrentUser.DataKey == null)
            {
                return;
            }

            try
            {
                await Database.GetConnection()
                    .RunInTransactionAsync(connection =>
                    {
                        // Yields one entry per distinct DeviceId and AppVersion pair.
                        var activityList =
                            from record in connection.Table<UserActivity>()
                            group record by new
                            {
                                record.DeviceId,
                                record.AppVersion
                            }
                            into g
                            select new
                            {
                                g.Key.AppVersion,
                                g.Key.DeviceId,
                                ActivityLogCount = g.Count()
                            };

                        int sendCount = 0;

                        foreach (var d in activityList)
                        {
                            if (sendCount >= 5)
                            {
                                break;
                            }

                            // Ordered oldest first by Timestamp and capped at 100 ids, so one
                            // group loses at most 100 rows per call.
                            var activityToDelete =
                                from activity in connection.Table<UserActivity>()
                                    .Where(a =>
                                        a.AppVersion == d.AppVersion &&
                                        a.DeviceId == d.DeviceId)
                                    .OrderBy(a => a.Timestamp)
                                    .Take(100)
                                select activity.UserActivityId;

                            // Boxing to object[] lets the ids be passed as the parameter array
                            // matching the placeholders below.
                            object[] ids = activityToDelete.Cast<object>().ToArray();

                            if (ids.Length > 0)
                            {
                                // One ? placeholder per id, for example three ids give IN (?,?,?),
                                // keeping the values out of the SQL text.
                                connection.Execute(
                                    "DELETE FROM UserActivity WHERE UserActivityId IN (" +
                                    string.Join(",", ids.Select(_ => "?")) + ")",
                                    ids);
                            }

                            ++sendCount;

                            // Stops after the second group, so a call deletes at most 200 rows;
                            // groups are visited in whatever order the grouping query yields them.
                            if (sendCount == 2)
                            {
                                break;
                            }
                        }
                    })
                    .ConfigureAwait(false);
            }

            catch (Exception ex)
            {
                LogService.Error("Error adding user group", ex);
            }
        }
    }
}
