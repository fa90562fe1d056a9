/*
 * Keeps configuration values in a local database table keyed by ConfigurationKey, and keeps four
 * display titles in AppSettings in step with that table. Incoming XConfiguration messages have
 * their XKey translated to a ConfigurationKey, and keys with no translation are ignored. The row
 * is then inserted or replaced, and if the key is a title key the matching AppSettings property is
 * updated too. Deleting a title key puts its AppSettings property back to the localised default.
 * Typed getters read a stored string and parse it, falling back to a caller-supplied default.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;
using SyroVia.Localisation;
using Dalrinor.Protobuf;

namespace SyroVia.Data.Repositories
{
    /// <summary>
    /// Each public method fetches its own connection from Database, so no state is held between
    /// calls other than the static AppSettings titles.
    /// </summary>
    public class ConfigurationRepository : RepositoryBase, IConfigurationRepository
    {
        /// <summary>
        /// Stores a batch of settings one at a time with no try/catch, so a failing insert throws
        /// to the caller and leaves the earlier items of the batch written.
        /// </summary>
        public async Task CreateAllAsync(
            IEnumerable<XConfiguration> configurations)
        {
            var connection = Database.GetConnection();

            foreach (var config in configurations)
            {
                // This XKey-to-ConfigurationKey table also appears in CreateAsync and DeleteAsync,
                // and all three copies must be kept identical or a key will be stored by one
                // method but ignored by another.
                ConfigurationKey key = config.Key switch
                {
                    Dalrinor.Protobuf.XKey.SecurityMode => ConfigurationKey.SecurityMode,
                    Dalrinor.Protobuf.XKey.InactivityTimeout => ConfigurationKey.InactivityTimeoutMinutes,
                    Dalrinor.Protobuf.XKey.OfflineTimeout => ConfigurationKey.OfflineTimeoutHours,
                    Dalrinor.Protobuf.XKey.ShutdownTimeout => ConfigurationKey.LogoutTimeoutMinutes,
                    Dalrinor.Protobuf.XKey.ShowAddNewRecord => ConfigurationKey.CanAddRecord,
                    Dalrinor.Protobuf.XKey.ShowMessages => ConfigurationKey.CanViewMessages,
                    Dalrinor.Protobuf.XKey.ShowScanWristband => ConfigurationKey.CanScanRecordBarcodes,
                    Dalrinor.Protobuf.XKey.RecordTitle => ConfigurationKey.RecordTitle,
                    Dalrinor.Protobuf.XKey.ObsoleteIdnoTitle => ConfigurationKey.IdNumberTitle,
                    Dalrinor.Protobuf.XKey.ObsoleteGroupTitle => ConfigurationKey.GroupTitle,
                    Dalrinor.Protobuf.XKey.ObsoleteStatusTitle => ConfigurationKey.StatusTitle,
                    Dalrinor.Protobuf.XKey.LanguageFormId => ConfigurationKey.LanguageFormId,
                    Dalrinor.Protobuf.XKey.LanguageControlId => ConfigurationKey.LanguageControlId,
                    Dalrinor.Protobuf.XKey.AllowRecordSelection => ConfigurationKey.AllowRecordSelection,
                    Dalrinor.Protobuf.XKey.MediaImageSizeLimit => ConfigurationKey.MediaImageSizeLimit,
                    Dalrinor.Protobuf.XKey.MediaFileSizeLimit => ConfigurationKey.MediaFileSizeLimit,
                    Dalrinor.Protobuf.XKey.DeviceStatusBarBackground => ConfigurationKey.StatusBarBackgroundColor,
                    Dalrinor.Protobuf.XKey.DeviceStatusBarForeground => ConfigurationKey.StatusBarForegroundColor,
                    Dalrinor.Protobuf.XKey.DeviceMenuLinks => ConfigurationKey.MenuContents,
                    Dalrinor.Protobuf.XKey.LocationPeriod => ConfigurationKey.LocationPeriod,
                    _ => ConfigurationKey.None
                };

                // Keys that map to None are skipped silently rather than stored under a
                // placeholder key.
                if (key != ConfigurationKey.None)
                {
                    // Insert-or-replace means a key sent twice in one batch ends with the value of
                    // its last occurrence.
                    await connection.InsertOrReplaceAsync(new Configuration()
                    {
                        Key = key,
                        Value = config.Value
                    }).ConfigureAwait(false);

                    // AppSettings is updated only after the row is written, so the in-memory title
                    // never gets ahead of the stored one.
                    SetAppSettingValue(key, config.Value);
                }
            }
        }

        /// <summary>
        /// Single-setting version of CreateAllAsync that reports failure as false instead of
        /// throwing.
        /// </summary>
        public async Task<bool> CreateAsync(XConfiguration configuration)
        {
            var key = configuration.Key switch
            {
                Dalrinor.Protobuf.XKey.SecurityMode => ConfigurationKey.SecurityMode,
                Dalrinor.Protobuf.XKey.InactivityTimeout => ConfigurationKey.InactivityTimeoutMinutes,
                Dalrinor.Protobuf.XKey.OfflineTimeout => ConfigurationKey.OfflineTimeoutHours,
                Dalrinor.Protobuf.XKey.ShutdownTimeout => ConfigurationKey.LogoutTimeoutMinutes,
                Dalrinor.Protobuf.XKey.ShowAddNewRecord => ConfigurationKey.CanAddRecord,
                Dalrinor.Protobuf.XKey.ShowMessages => ConfigurationKey.CanViewMessages,
                Dalrinor.Protobuf.XKey.ShowScanWristband => ConfigurationKey.CanScanRecordBarcodes,
                Dalrinor.Protobuf.XKey.RecordTitle => ConfigurationKey.RecordTitle,
                Dalrinor.Protobuf.XKey.ObsoleteIdnoTitle => ConfigurationKey.IdNumberTitle,
                Dalrinor.Protobuf.XKey.ObsoleteGroupTitle => ConfigurationKey.GroupTitle,
                Dalrinor.Protobuf.XKey.ObsoleteStatusTitle => ConfigurationKey.StatusTitle,
                Dalrinor.Protobuf.XKey.LanguageFormId => ConfigurationKey.LanguageFormId,
                Dalrinor.Protobuf.XKey.LanguageControlId => ConfigurationKey.LanguageControlId,
                Dalrinor.Protobuf.XKey.AllowRecordSelection => ConfigurationKey.AllowRecordSelection,
                Dalrinor.Protobuf.XKey.MediaImageSizeLimit => ConfigurationKey.MediaImageSizeLimit,
                Dalrinor.Protobuf.XKey.MediaFileSizeLimit => ConfigurationKey.MediaFileSizeLimit,
                Dalrinor.Protobuf.XKey.DeviceStatusBarBackground => ConfigurationKey.StatusBarBackgroundColor,
                Dalrinor.Protobuf.XKey.DeviceStatusBarForeground => ConfigurationKey.StatusBarForegroundColor,
                Dalrinor.Protobuf.XKey.DeviceMenuLinks => ConfigurationKey.MenuContents,
                Dalrinor.Protobuf.XKey.LocationPeriod => ConfigurationKey.LocationPeriod,
                _ => ConfigurationKey.None
            };

            // An unrecognised key counts as success, so callers cannot tell it apart from a stored
            // value.
            if (key == ConfigurationKey.None)
                return true;

            var connection = Database.GetConnection();

            // If the insert throws, SetAppSettingValue is skipped and AppSettings keeps its
            // previous title.
            try
            {
                await connection.InsertOrReplaceAsync(new Configuration()
                {
                    Key = key,
                    Value = configuration.Value
                }).ConfigureAwait(false);

                SetAppSettingValue(key, configuration.Value);
                return true;
            }
            catch (Exception ex)
            {
                // The original XKey is logged rather than the mapped key, which makes it easier to
                // match against the incoming message.
                LogService.Error($"An error occurred while updating settings for key {configuration.Key}", ex);
                return false;
            }
        }

        /// <summary>
        /// Removes one setting and returns true for unrecognised keys, false only when the delete
        /// or the reset throws.
        /// </summary>
        public async Task<bool> DeleteAsync(Dalrinor.Protobuf.XKey key)
        {
            var configKey = key switch
            {
                Dalrinor.Protobuf.XKey.SecurityMode => ConfigurationKey.SecurityMode,
                Dalrinor.Protobuf.XKey.InactivityTimeout => ConfigurationKey.InactivityTimeoutMinutes,
                Dalrinor.Protobuf.XKey.OfflineTimeout => ConfigurationKey.OfflineTimeoutHours,
                Dalrinor.Protobuf.XKey.ShutdownTimeout => ConfigurationKey.LogoutTimeoutMinutes,
                Dalrinor.Protobuf.XKey.ShowAddNewRecord => ConfigurationKey.CanAddRecord,
                Dalrinor.Protobuf.XKey.ShowMessages => ConfigurationKey.CanViewMessages,
                Dalrinor.Protobuf.XKey.ShowScanWristband => ConfigurationKey.CanScanRecordBarcodes,
                Dalrinor.Protobuf.XKey.RecordTitle => ConfigurationKey.RecordTitle,
                Dalrinor.Protobuf.XKey.ObsoleteIdnoTitle => ConfigurationKey.IdNumberTitle,
                Dalrinor.Protobuf.XKey.ObsoleteGroupTitle => ConfigurationKey.GroupTitle,
                Dalrinor.Protobuf.XKey.ObsoleteStatusTitle => ConfigurationKey.StatusTitle,
                Dalrinor.Protobuf.XKey.LanguageFormId => ConfigurationKey.LanguageFormId,
                Dalrinor.Protobuf.XKey.LanguageControlId => ConfigurationKey.LanguageControlId,
                Dalrinor.Protobuf.XKey.AllowRecordSelection => ConfigurationKey.AllowRecordSelection,
                Dalrinor.Protobuf.XKey.MediaImageSizeLimit => ConfigurationKey.MediaImageSizeLimit,
                Dalrinor.Protobuf.XKey.MediaFileSizeLimit => ConfigurationKey.MediaFileSizeLimit,
                Dalrinor.Protobuf.XKey.DeviceStatusBarBackground => ConfigurationKey.StatusBarBackgroundColor,
                Dalrinor.Protobuf.XKey.DeviceStatusBarForeground => ConfigurationKey.StatusBarForegroundColor,
                Dalrinor.Protobuf.XKey.DeviceMenuLinks => ConfigurationKey.MenuContents,
                Dalrinor.Protobuf.XKey.LocationPeriod => ConfigurationKey.LocationPeriod,
                _ => ConfigurationKey.None
            };

            // Unmapped keys have no row to delete, so nothing is touched.
            if (configKey == ConfigurationKey.None)
                return true;

            try
            {
                var connection = Database.GetConnection();
                // The key is compared as its integer enum value, so this assumes the Key column
                // holds the enum as an int. Deleting a key that has no row still succeeds.
                await connection.ExecuteAsync("DELETE FROM Configuration WHERE (Key = ?)", (int)configKey).ConfigureAwait(false);

                // Only the four title keys have in-memory copies, so only they need resetting.
                // Other keys are simply absent from the table afterwards, and getters return their
                // defaults.
                switch (configKey)
                {
                    case ConfigurationKey.RecordTitle:
                        AppSettings.RecordTitle = AppResources.Record;
                        break;
                    case ConfigurationKey.IdNumberTitle:
                        AppSettings.IdNumberTitle = AppResources.IdNumber;
                        break;
                    case ConfigurationKey.GroupTitle:
                        AppSettings.GroupTitle = AppResources.Group;
                        break;
                    case ConfigurationKey.StatusTitle:
                        AppSettings.StatusTitle = AppResources.Status;
                        break;
                    default:
                        break;
                }

                return true;
            }
            catch (Exception ex)
            {
                LogService.Error($"An error occurred while deleting settings", ex);
                return false;
            }
        }

        /// <summary>
        /// Writes a raw value for a ConfigurationKey directly and does not update AppSettings, even
        /// for a title key. The task is returned unawaited, so exceptions surface when the caller
        /// awaits it.
        /// </summary>
        public Task SaveStringAsync(ConfigurationKey key, string value)
        {
            var connection = Database.GetConnection();

            return connection.InsertOrReplaceAsync(new Configuration()
            {
                Key = key,
                Value = value
            });
        }

        /// <summary>
        /// bool.Parse accepts "true" or "False" in any casing. A stored "1" throws inside
        /// GetValueAsync, which then returns defaultValue.
        /// </summary>
        public Task<bool> GetBoolAsync(ConfigurationKey configurationKey, bool defaultValue = false) => GetValueAsync(configurationKey, bool.Parse, defaultValue);

        public Task<Guid> GetGuidAsync(ConfigurationKey configurationKey, Guid defaultValue = default(Guid)) => GetValueAsync(configurationKey, Guid.Parse, defaultValue);

        /// <summary>
        /// For example, a stored "abc" makes int.Parse throw a FormatException, which is logged,
        /// and the caller gets 0 or whatever default it passed.
        /// </summary>
        public Task<int> GetIntAsync(ConfigurationKey configurationKey, int defaultValue = 0) => GetValueAsync(configurationKey, int.Parse, defaultValue);

        /// <summary>
        /// The identity selector cannot throw, so a present row always returns its Value, including
        /// null or an empty string.
        /// </summary>
        public Task<string> GetStringAsync(ConfigurationKey configurationKey, string defaultValue = null) => GetValueAsync(configurationKey, value => value, defaultValue);

        /// <summary>
        /// Shared reader behind the typed getters: it finds the row for key, turns its string into
        /// TResult with selector, and falls back to defaultValue either when there is no row or
        /// when selector throws.
        /// </summary>
        private async Task<TResult> GetValueAsync<TResult>(ConfigurationKey key, Func<string, TResult> selector, TResult defaultValue)
        {
            var connection = Database.GetConnection();

            // A missing row yields null here rather than an exception, which is how an absent key
            // reaches the default.
            var configuration = await connection.FindAsync<Configuration>(key).ConfigureAwait(false);

            if (configuration != null)
            {
                // Only the parse is guarded. An exception from FindAsync itself propagates to the
                // caller.
                try
                {
                    return selector(configuration.Value);
                }
                catch (Exception ex)
                {
                    LogService.Error(string.Format("An error occurred while getting value for key {0}",
                                                    defaultValue), ex);
                }
            }

            // Reached both for a missing row and after a logged parse failure, so callers cannot
            // distinguish the two.
            return defaultValue;
        }

        /// <summary>
        /// Mirrors stored title values into AppSettings. Every other key is left to be read through
        /// the getters.
        /// </summary>
        private void SetAppSettingValue(ConfigurationKey key, string value)
        {
            switch (key)
            {
                case ConfigurationKey.RecordTitle:
                    AppSettings.RecordTitle = value;
                    break;
                case ConfigurationKey.IdNumberTitle:
                    AppSettings.IdNumberTitle = value;
                    break;
                case ConfigurationKey.GroupTitle:
                    AppSettings.GroupTitle = value;
                    break;
                case ConfigurationKey.StatusTitle:
                    AppSettings.StatusTitle = value;
                    break;
                default:
                    break;
            }
        }
    }
}
