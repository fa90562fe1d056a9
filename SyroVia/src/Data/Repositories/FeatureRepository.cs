/*
 * Saves feature records received as protobuf messages into the local SQLite database, and answers
 * permission questions for the user of the current session. Each incoming message is copied into a
 * Feature model by MapFeature and then written with InsertOrReplace, so a row with the same
 * primary key is overwritten. The Can methods first check a configuration flag where one applies,
 * then call CanAsync, which joins features to the user's groups. CreateAsync and DeleteAsync log
 * failures and return false, while CreateAllAsync lets exceptions reach the caller.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;
using Protos = Dalrinor.Protobuf;

namespace SyroVia.Data.Repositories
{
    internal class FeatureRepository : RepositoryBase
    {
        #region Public 

        internal async Task CreateAllAsync(IEnumerable<Protos.XFeature> featureData, bool isTrustedContent = true)
        {
            // All inserts run in one transaction, so an exception from any item rolls back the
            // whole batch.
            await Database.GetConnection().RunInTransactionAsync((SQLiteConnection connection) =>
            {
                var mapped = featureData.Select(f => MapFeature(f));
                // ToList runs the lazy Select once, before any row is written.
                mapped.ToList().ForEach(f =>
                {
                    connection.InsertOrReplace(f);
                });
            });
        }

        internal async Task<bool> CreateAsync(Protos.XFeature feature)
        {
            try
            {
                // True is returned once the insert completes; any exception is logged with the
                // feature id and turns into false.
                await Database.GetConnection().InsertOrReplaceAsync(MapFeature(feature));
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error("Database error on CreateAsync, FeatureId: " + feature.FeatureID.ToString(), ex);
            }
            return false;
        }

        internal async Task<bool> DeleteAsync(int featureId)
        {
            try
            {
                // The number of affected rows is not checked, so deleting an id with no row still
                // returns true.
                await Database.GetConnection().ExecuteAsync(@"DELETE FROM FEATURE WHERE FeatureID = ?", featureId);
                return true;
            }
            catch (Exception ex)
            {
                LogService.Error($"Database error on DeleteAsync, FeatureId: {featureId}", ex);
            }
            return false;
        }

        internal async Task<bool> CanAddRecordAsync()
        {
            var repo = new ConfigurationRepository();
            // The flag defaults to true when it is unset, so adding records is allowed unless it
            // is switched off. Create permission on the Default feature is still needed.
            if (await repo.GetBoolAsync(ConfigurationKey.CanAddRecord, true))
            {
                return await CanAsync(FeatureKey.Default, FeaturePermissions.Create, SessionStateManager.Current.CurrentUser.UserId);
            }
            return false;
        }

        internal Task<bool> CanSendMessagesAsync()
        {
            // Sending messages has no configuration flag, so only the group permission is checked.
            return CanAsync(FeatureKey.Messages, FeaturePermissions.Create, SessionStateManager.Current.CurrentUser.UserId);
        }

        internal async Task<bool> CanViewMessagesAsync()
        {
            var repo = new ConfigurationRepository();
            // Unlike CanAddRecord, this flag defaults to false, so viewing messages must be
            // enabled explicitly.
            if (await repo.GetBoolAsync(ConfigurationKey.CanViewMessages, false))
            {
                return await CanAsync(FeatureKey.Messages, FeaturePermissions.View, SessionStateManager.Current.CurrentUser.UserId);
            }
            return false;
        }

        #endregion

        #region Private 

        private async Task<bool> CanAsync(FeatureKey feature, FeaturePermissions action, Guid userId)
        {
            // The user id is bound three times, once as a selected column and twice in the WHERE
            // clause. The feature key is compared as the enum's integer written as text. Only
            // active users match, and each group that grants the feature yields one row.
            var features = await Database.GetConnection().QueryAsync<GroupFeature>(@"SELECT 
                        ? AS UserId, 
                        F.FeatureId, 
                        F.Key, 
                        GF.Create, 
                        GF.Delete, 
                        GF.Edit, 
                        GF.Execute, 
                        GF.View,
                        GF.GroupId
                        FROM FEATURE F
                        INNER JOIN GROUPFEATURE GF ON (F.FeatureId = GF.FeatureId)
                        INNER JOIN USERGROUP UG ON (GF.GroupId = UG.GroupId)
                        INNER JOIN APPUSER U ON (U.UserId = UG.UserId)
                        WHERE U.Active = 1
                        AND (U.UserId = ? OR UG.UserId = ?)
                        AND F.Key = ?",
                        userId,
                        userId,
                        userId,
                        ((int)feature).ToString());
            if (features.Any())
            {
                // Only the first flag found in the order Create, Delete, Edit, Execute, View
                // decides the result. For example, Create|View checks only Create. A permission
                // holds if any of the user's groups grants it, and an action with no flag set
                // returns false.
                if ((action & FeaturePermissions.Create) == FeaturePermissions.Create)
                {
                    return features.Any(f => f.Create == true);
                }
                else if ((action & FeaturePermissions.Delete) == FeaturePermissions.Delete)
                {
                    return features.Any(f => f.Delete == true);
                }
                else if ((action & FeaturePermissions.Edit) == FeaturePermissions.Edit)
                {
                    return features.Any(f => f.Edit == true);
                }
                else if ((action & FeaturePermissions.Execute) == FeaturePermissions.Execute)
                {
                    return features.Any(f => f.Execute == true);
                }
                else if ((action & FeaturePermissions.View) == FeaturePermissions.View)
                {
                    return features.Any(f => f.View == true);
                }
            }
            return false;
        }

        private Feature MapFeature(Protos.XFeature feature)
        {
            // The integer key is cast to FeatureKey without any range check.
            return new Feature
            {
                Create = feature.Create,
                Delete = feature.Delete,
                DisplayText = feature.DisplayText,
                Edit = feature.Edit,
                Execute = feature.Execute,
                FeatureId = feature.FeatureID,
                Key = (FeatureKey)feature.Key,
                View = feature.View
            };
        }

        #endregion
    }
}
