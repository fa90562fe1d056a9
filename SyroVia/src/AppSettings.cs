/*
 * Keeps the app's persistent settings in the platform secure store, each under a key made of a
 * per-install instance id, a colon and an AppPropertyKey name, and also holds screen and
 * connection state that lives only in memory. InitialiseAsync must run before any persisted
 * property is used: it loads or creates the instance id kept in appsettings.json and moves older
 * unprefixed entries under the new prefix. Each persisted property caches its value in a static
 * field, reads the store on a cache miss and writes through on every set, blocking on the async
 * store calls so callers stay synchronous. The Get/Set async helpers turn a missing value or a
 * failed read into a default, and turn an empty value into a deletion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dalrinor.CommsWebService;
using Xamarin.Essentials;
using SyroVia.Common;
using System.Threading.Tasks;
using Dalrinor.Protobuf;
using SyroVia.Diagnostics;
using Newtonsoft.Json;
using System.IO;
using Xamarin.Forms;
using SyroVia.IO;

namespace SyroVia
{
    static class AppSettings
    {
        /// <summary>
        /// Each member's ToString() is its storage key, so renaming a member moves its value to a
        /// different key and the old value is no longer read; InitialiseAsync also walks every
        /// member when it migrates.
        /// </summary>
        private enum AppPropertyKey
        {
            Pin,
            QrCode,
            NewPin,
            LastScanCustomerId,
            LastScannerId,
            LastContact,
            LastScanUserId,
            ActivationToken,
            PrimaryUrl,
            BackupUrl,
            RecordIndexId,
            ServerRecordIndexId,
            HasInfrastructure,
            PendingServerRecordIndexIds,
            SecurityMode,
            DeviceId,
            SpontaneousSecurityPacket,
            dbName,
            BiometricPin,
            WebSyncUrl,
            StunServerUrl,
            TurnServerUrl,
            IceServerUserName,
            IceServerPassword,
            UseBiometrics,
            ShowPin,
            LogoutImmediately,
            MediaImageSizeLimit,
            MediaFileSizeLimit,
            ClientType,
            LocationPeriod
        }

        /// <summary>
        /// Set by InitialiseAsync and used in every qualified key; until then it holds its default
        /// value rather than the instance id from the config.
        /// </summary>
        static Guid AppInstanceId;

        /// <summary>
        /// Migration runs only when the config has no instance id, which is the case when
        /// appsettings.json is missing, since GetConfig then returns a new AppConfig.
        /// </summary>
        internal static async Task InitialiseAsync()
        {
            var config = GetConfig();

            //The instanceId is used to prefix the keys used in the key-value store
            if (config.InstanceId == Guid.Empty)
            {
                // A member added to the enum later is never migrated, because this loop runs only
                // once per install.
                var keys = (AppPropertyKey[])Enum.GetValues(typeof(AppPropertyKey));
                config.InstanceId = Guid.NewGuid();

                foreach (var key in keys)
                {
                    var keyString = key.ToString();
                    // Reads the old unprefixed key; values found there are copied under the new
                    // instance-id prefix.
                    var oldValue = await SecureStorage.GetAsync(keyString);
                    
                    if (oldValue != null)
                    {
                        await SecureStorage.SetAsync(GetQualifiedKey(config.InstanceId, keyString), oldValue);
                    }
                    // The unprefixed entry is removed whether or not a value was found, so no
                    // old-format keys are left.
                    SecureStorage.Remove(keyString);
                }

                // The new id is written to disk only after every key has been moved, and it is
                // cached in AppInstanceId just below.
                SetConfig(config);
            }

            AppInstanceId = config.InstanceId;                
        }

        /// <summary>
        /// For example, instance id X and key Pin give "X:Pin".
        /// </summary>
        static string GetQualifiedKey(Guid instanceId, string key)
        {
            return string.Format("{0}:{1}", instanceId, key);
        }

        /// <summary>
        /// The storage directory comes from the platform IFileSystemService registered with
        /// DependencyService, so a service must be registered before this runs.
        /// </summary>
        static string GetConfigPath()
        {
            var fileSystemService = DependencyService.Get<IFileSystemService>();
            return System.IO.Path.Combine(fileSystemService.GetStorageDirectory(), "appsettings.json");
        }

        /// <summary>
        /// With no file it returns a fresh AppConfig, whose empty InstanceId makes InitialiseAsync
        /// start a migration.
        /// </summary>
        static AppConfig GetConfig()
        {
            string configPath = GetConfigPath();
            if (File.Exists(configPath))
            {
                var json = File.ReadAllText(configPath);
                return JsonConvert.DeserializeObject<AppConfig>(json);
            }

            return new AppConfig();
        }

        /// <summary>
        /// Overwrites the whole file with the serialized config.
        /// </summary>
        static void SetConfig(AppConfig config)
        {
            var configPath = GetConfigPath();
            var json = JsonConvert.SerializeObject(config);
            File.WriteAllText(configPath, json);
        }

        /// <summary>
        /// A missing key gives defaultValue. So does any exception from the store, which is logged
        /// first, so callers cannot tell a failed read from an unset value.
        /// </summary>
        static async Task<string> GetValueOrDefaultAsync(AppPropertyKey key, string defaultValue)
        {
            try
            {
                var value = await SecureStorage.GetAsync(GetQualifiedKey(AppInstanceId, key.ToString()));
                return value ?? defaultValue;
            }
            catch (Exception ex)
            {
                LogService.Error(string.Format("Error retrieving app setting for {0}.", key), ex);
                return defaultValue;
            }
        }
        /// <summary>
        /// Passes null as the fallback so that a missing or unreadable value is seen as null and
        /// replaced by defaultValue; convertToType runs only on a stored string, and its exceptions
        /// are not caught here.
        /// </summary>
        static async Task<TValue> GetValueOrDefaultAsync<TValue>(AppPropertyKey key, TValue defaultValue, Func<string, TValue> convertToType)
        {
            var value = await GetValueOrDefaultAsync(key, null);

            if (value == null) return defaultValue;

            return convertToType(value);
        }
        /// <summary>
        /// A null or empty value deletes the key rather than storing an empty string. Errors are
        /// logged and swallowed, and callers have already updated their cached field, so memory can
        /// hold a value the store does not.
        /// </summary>
        static async Task SetValueAsync(AppPropertyKey key, string value)
        {
            try
            {
                var keyString = GetQualifiedKey(AppInstanceId, key.ToString());
                if (!string.IsNullOrEmpty(value))
                {
                    await SecureStorage.SetAsync(keyString, value);
                }
                else
                {
                    // The key is removed only if it currently has a value.
                    var oldValue = await SecureStorage.GetAsync(keyString);
                    if (oldValue != null)
                    {
                        SecureStorage.Remove(keyString);
                    }
                }
            }
            catch (Exception ex)
            {
                LogService.Error(string.Format("Error saving app setting for {0}.", key), ex);
            }
        }

        /// <summary>
        /// These properties are never written to the store and start from their type defaults on
        /// every launch.
        /// </summary>
        internal static double ScreenScaleFactor { get; set; }
        internal static int ScreenHeight { get; set; }
        internal static int ScreenWidth { get; set; }
        internal static int SoftButtonHeight { get; set; }
        internal static int StatusBarHeight { get; set; }
        internal static ErrorReturnType CommsError { get; set; }
        internal static ConnectionState ConnectionState { get; set; }
        internal static int UploadItemsCount { get; set; }
        internal static int DownloadItemsCount { get; set; }
        internal static string CommsMessage { get; set; }
        internal static int TransactionId { get; set; }
        internal static int ConnectFailCount { get; set; }
        
        internal static int SystemOutgoingTotalCount { get; set; }
        internal static long SystemOutgoingTotalSize { get; set; }
        internal static long SystemOutgoingSize { get; set; }
        
        internal static string RecordTitle { get; set; }
        internal static string IdNumberTitle { get; set; }
        internal static string GroupTitle { get; set; }
        internal static string StatusTitle { get; set; }
        /// <summary>
        /// Starts true on each launch, since it is not persisted.
        /// </summary>
        internal static bool IsFirstActivationAttempt { get; set; } = true;

        /// <summary>
        /// Null means not yet loaded, and also means no contact was recorded, so in that case every
        /// get reads the store again.
        /// </summary>
        static DateTime? _LastContact;
        internal static DateTime? LastContact
        {
            get
            {
                if (_LastContact != null)
                {
                    return _LastContact;
                }
                // Task.Run moves the async read to a thread-pool thread with no synchronization
                // context, so blocking on Result does not wait on the calling thread; the same
                // pattern appears in every persisted property below.
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.LastContact, "None"))
                .Result;
                // "None" is the fallback passed above, so an unset key or a failed read both yield
                // null.
                if ((value == null) || (value == "None"))
                {
                    return _LastContact = null;
                }
                // The store holds the tick count as a decimal string; for example "100" reads back
                // as a DateTime of 100 ticks. Kind is always set to Utc, whatever Kind the value
                // had when it was saved.
                return _LastContact = new DateTime(Convert.ToInt64(value), DateTimeKind.Utc);
            }
            set
            {
                _LastContact = Convert.ToDateTime(value);
                // Only the Ticks are saved, so the Kind of the saved value is not kept.
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.LastContact, Convert.ToDateTime(value).Ticks.ToString()))
                .ConfigureAwait(false).GetAwaiter().GetResult();  
            }
        }

        /// <summary>
        /// Guid.Empty marks the cache as not loaded, so when no id is stored each get reads the
        /// store again.
        /// </summary>
        static Guid _LastScanCustomerId;
        internal static Guid LastScanCustomerId
        {
            get
            {
                if (_LastScanCustomerId != Guid.Empty)
                {
                    return _LastScanCustomerId;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.LastScanCustomerId, string.Empty))
                .Result;
                if (!string.IsNullOrEmpty(value))
                {
                    // A stored string that is not a valid Guid makes the Guid constructor throw
                    // here.
                    return _LastScanCustomerId = new Guid(value);
                }
                return _LastScanCustomerId = Guid.Empty;
            }
            set
            {
                _LastScanCustomerId = value;
                // Guid.ToString() is never empty, so SetValueAsync always stores a value here and
                // never deletes the key.
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.LastScanCustomerId, _LastScanCustomerId.ToString()))
                .ConfigureAwait(false).GetAwaiter().GetResult();  
            }
        }

        /// <summary>
        /// Loaded and saved like LastScanCustomerId, under its own key.
        /// </summary>
        static Guid _LastScanUserId;
        internal static Guid LastScanUserId
        {
            get
            {
                if (_LastScanUserId != Guid.Empty)
                {
                    return _LastScanUserId;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.LastScanUserId, string.Empty))
                .Result;
                if (!string.IsNullOrEmpty(value))
                {
                    return _LastScanUserId = new Guid(value);
                }
                return _LastScanUserId = Guid.Empty;
            }
            set
            {
                _LastScanUserId = value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.LastScanUserId, _LastScanUserId.ToString()))
                .ConfigureAwait(false).GetAwaiter().GetResult();  
            }
        }

        /// <summary>
        /// Null means not loaded; the getter turns a missing value into string.Empty, so after the
        /// first read the store is not read again.
        /// </summary>
        static string _ActivationToken;
        internal static string ActivationToken
        {
            get
            {
                if (_ActivationToken != null)
                {
                    return _ActivationToken;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.ActivationToken, string.Empty))
                .Result;
                if (!string.IsNullOrEmpty(value))
                {
                    return _ActivationToken = value;
                }
                return _ActivationToken = string.Empty;
            }
            set
            {
                // Setting null or empty deletes the stored token. A null value also clears the
                // cache, so the next get reads the store again.
                _ActivationToken = value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.ActivationToken, _ActivationToken))
                .ConfigureAwait(false).GetAwaiter().GetResult();  
            }
        }

        /// <summary>
        /// Loaded, cached and saved like ActivationToken, with string.Empty when unset.
        /// </summary>
        static string _PrimaryUrl;
        internal static string PrimaryUrl
        {
            get
            {
                if (_PrimaryUrl != null)
                {
                    return _PrimaryUrl;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.PrimaryUrl, string.Empty))
                .Result;
                if (!string.IsNullOrEmpty(value))
                {
                    return _PrimaryUrl = value;
                }
                return _PrimaryUrl = string.Empty;
            }
            set
            {
                _PrimaryUrl = value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.PrimaryUrl, _PrimaryUrl))
                .ConfigureAwait(false).GetAwaiter().GetResult();  
            }
        }

        /// <summary>
        /// Loaded, cached and saved like ActivationToken, with string.Empty when unset.
        /// </summary>
        static string _BackupUrl;
        internal static string BackupUrl
        {
            get
            {
                if (_BackupUrl != null)
                {
                    return _BackupUrl;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.BackupUrl, string.Empty))
                .Result;
                if (!string.IsNullOrEmpty(value))
                {
                    return _BackupUrl = value;
                }
                return _BackupUrl = string.Empty;
            }
            set
            {
                _BackupUrl = value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.BackupUrl, _BackupUrl))
                .ConfigureAwait(false).GetAwaiter().GetResult();  
            }
        }

        /// <summary>
        /// Null is both "not loaded" and "unset", so while nothing is stored every get reads the
        /// store again.
        /// </summary>
        private static int? _RecordIndexId;
        internal static int? RecordIndexId
        {
            get
            {
                if (_RecordIndexId != null)
                {
                    return _RecordIndexId;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.RecordIndexId, string.Empty))
                .Result;
                if (!string.IsNullOrEmpty(value))
                {
                    // Stored as a decimal string; a non-numeric stored value makes Convert.ToInt32
                    // throw.
                    return _RecordIndexId = Convert.ToInt32(value);
                }
                return _RecordIndexId = null;
            }
            set
            {
                _RecordIndexId = value;
                // A null int? gives an empty string from ToString(), so assigning null deletes the
                // stored key.
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.RecordIndexId, _RecordIndexId.ToString()))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Loaded and saved like RecordIndexId under its own key.
        /// </summary>
        private static int? _ServerRecordIndexId;
        internal static int? ServerRecordIndexId
        {
            get
            {
                if (_ServerRecordIndexId != null)
                {
                    return _ServerRecordIndexId;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.ServerRecordIndexId, string.Empty))
                .Result;
                if (!string.IsNullOrEmpty(value))
                {
                    return _ServerRecordIndexId = Convert.ToInt32(value);
                }
                return _ServerRecordIndexId = null;
            }
            set
            {
                _ServerRecordIndexId = value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.ServerRecordIndexId, _ServerRecordIndexId.ToString()))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Read and written directly by ClearSecurityData as well as through the property.
        /// </summary>
        static string _QrCode;
        internal static string QrCode
        {
            get
            {
                // ??= caches what the store returns, including string.Empty when nothing is
                // stored, so the store is read at most once until the cache is reset to null.
                return _QrCode ??= Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.QrCode, string.Empty))
                .Result;
            }
            set
            {
                // The value is always written to storage, but it is kept in memory only when the
                // security mode equals the enum's default value; otherwise the cache is cleared
                // and the next get reads the store again.
                _QrCode = SecurityMode == default(XSecurityMode) ? null : value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.QrCode, value))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }
        /// <summary>
        /// Cached and read the same way as QrCode; ClearSecurityData writes this field back to the
        /// store.
        /// </summary>
        static string _Pin;
        internal static string Pin
        {
            get
            {
                return _Pin ??= Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.Pin, string.Empty))
                .Result;
            }
            set
            {
                // The new value is always written to storage. It is kept in memory only while the
                // mode is SecurityLow.
                _Pin = !(SecurityMode == XSecurityMode.SecurityLow) ? null : value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.Pin, value))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Kept in the store as the enum's integer value.
        /// </summary>
        static XSecurityMode? _SecurityMode;
        internal static XSecurityMode? SecurityMode
        {
            get
            {
                if (_SecurityMode != null)
                {
                    return _SecurityMode;
                }
                // Passing null as the default lets an unset key be told apart from a stored value.
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.SecurityMode, null))
                .Result;
                if (value != null)
                {
                    // The converted value is returned without being assigned to _SecurityMode, so
                    // each get reads the store again while a value is stored and nothing has been
                    // set in this session.
                    return (XSecurityMode)Convert.ToInt32(value);
                }
                // With nothing stored, the mode defaults to SecurityMedium and that default is cached.
                return _SecurityMode = XSecurityMode.SecurityMedium;
            }
            set
            {
                _SecurityMode = value;
                // Assigning null clears the cache and deletes the stored key, so the next get
                // falls back to SecurityMedium.
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.SecurityMode, _SecurityMode == null ? null : ((int)_SecurityMode).ToString()))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }        

        /// <summary>
        /// Stored as "True" or "False", the strings bool.ToString() produces.
        /// </summary>
        static bool? _HasInfrastructure;
        internal static bool? HasInfrastructure
        {
            get
            {
                if (_HasInfrastructure != null)
                {
                    return _HasInfrastructure;
                }
                // An unset key gives bool.FalseString, so the cached value is false, never null; a
                // stored string other than a boolean makes Convert.ToBoolean throw.
                return _HasInfrastructure = Convert.ToBoolean(Task.Run(async () => await GetValueOrDefaultAsync(AppPropertyKey.HasInfrastructure, bool.FalseString))
                    .Result);
            }
            set
            {
                _HasInfrastructure = value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.HasInfrastructure, _HasInfrastructure.ToString()))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Holds a map from index id to an optional Guid, stored as a single comma-separated
        /// string.
        /// </summary>
        static IDictionary<int, Guid?> _PendingServerRecordIndexIds;
        internal static IDictionary<int, Guid?> PendingServerRecordIndexIds
        {
            get
            {
                if (_PendingServerRecordIndexIds != null)
                {
                    return _PendingServerRecordIndexIds;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.PendingServerRecordIndexIds, string.Empty))
                .Result;
                // The empty dictionary returned here is a new instance each time and is not stored
                // in the field.
                if (string.IsNullOrEmpty(value))
                {
                    return new Dictionary<int, Guid?>();
                }
                else
                {
                    // Parses "key:guid" pairs; a pair with nothing after the colon maps to null.
                    // For example, "5:,7:G" gives {5 → null, 7 → G}. The parsed dictionary is
                    // returned without being cached, so while the field is null each get parses
                    // again and changes made to the returned dictionary are not saved.
                    return value.Split(',').Select(KVP=>KVP.Split(':')).ToDictionary(KVP => Convert.ToInt32(KVP[0]), KVP => string.IsNullOrEmpty(KVP[1]) ? (Guid?)null : new Guid(KVP[1]));
                }
            }
            set
            {
                _PendingServerRecordIndexIds = value;
                // Writes each pair as key, colon and Guid text, with an empty Guid part for null;
                // an empty dictionary joins to an empty string, which deletes the key.
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.PendingServerRecordIndexIds, string.Join(",", _PendingServerRecordIndexIds.Select(KVP => KVP.Key.ToString() + ":" + KVP.Value.ToString()))))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Null means not loaded; a missing value is cached as string.Empty.
        /// </summary>
        static string _DeviceId;
        internal static string DeviceId
        {
            get
            {
                if (_DeviceId != null)
                {
                    return _DeviceId;
                }
                return _DeviceId = Task.Run(async () =>
                        await GetValueOrDefaultAsync(AppPropertyKey.DeviceId, string.Empty))
                    .Result;
            }
            set
            {
                _DeviceId = value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.DeviceId, _DeviceId))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Null means not loaded; a missing value is cached as string.Empty, so the store is read
        /// once.
        /// </summary>
        static string _dbName;
        internal static string dbName
        {
            get
            {
                if (_dbName != null)
                {
                    return _dbName;
                }
                return _dbName ??= Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.dbName, string.Empty))
                .Result;
            }
            set
            {
                _dbName = value;
                Task.Run(async () =>
                   await SetValueAsync(AppPropertyKey.dbName, _dbName))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Loaded and saved like RecordIndexId: null when unset, and assigning null deletes the
        /// key.
        /// </summary>
        private static int? _MediaImageSizeLimit;
        internal  static int? MediaImageSizeLimit
        {
            get
            {
                if (_MediaImageSizeLimit != null)
                {
                    return _MediaImageSizeLimit;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.MediaImageSizeLimit, string.Empty))
                .Result;
                if (!string.IsNullOrEmpty(value))
                {
                    return _MediaImageSizeLimit = Convert.ToInt32(value);
                }
                return _MediaImageSizeLimit = null;
            }
            set
            {
                _MediaImageSizeLimit = value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.MediaImageSizeLimit, _MediaImageSizeLimit.ToString()))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Loaded and saved like RecordIndexId: null when unset, and assigning null deletes the
        /// key.
        /// </summary>
        private static int? _MediaFileSizeLimit;
        internal static int? MediaFileSizeLimit
        {
            get
            {
                if (_MediaFileSizeLimit != null)
                {
                    return _MediaFileSizeLimit;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.MediaFileSizeLimit, string.Empty))
                .Result;
                if (!string.IsNullOrEmpty(value))
                {
                    return _MediaFileSizeLimit = Convert.ToInt32(value);
                }
                return _MediaFileSizeLimit = null;
            }
            set
            {
                _MediaFileSizeLimit = value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.MediaFileSizeLimit, _MediaFileSizeLimit.ToString()))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }   
        }

        /// <summary>
        /// Stores the enum's integer value. This setting and the two below have no cached field, so
        /// each read goes to the store.
        /// </summary>
        public static Task SetClientTypeAsync(ClientType value)
        {
            return SetValueAsync(AppPropertyKey.ClientType, ((int)value).ToString());
        }
        public static Task SetShowPinAsync(bool value)
        {
            return SetValueAsync(AppPropertyKey.ShowPin, value.ToString());
        }
        public static Task SetLogoutImmediatelyAsync(bool value)
        {
            return SetValueAsync(AppPropertyKey.LogoutImmediately, value.ToString());
        }
        /// <summary>
        /// An unset value, or one that could not be read, gives default(ClientType).
        /// </summary>
        public static Task<ClientType> GetClientTypeAsync()
        {
            return GetValueOrDefaultAsync(AppPropertyKey.ClientType, default(ClientType), value => (ClientType)Convert.ToInt32(value));
        }
        /// <summary>
        /// Missing or unreadable gives false; a stored value must be "True" or "False", which is
        /// what SetShowPinAsync writes.
        /// </summary>
        public static Task<bool> GetShowPinAsync()
        {
            return GetValueOrDefaultAsync(AppPropertyKey.ShowPin, false, Convert.ToBoolean);
        }
        /// <summary>
        /// Missing or unreadable gives false, read the same way as ShowPin.
        /// </summary>
        public static Task<bool> GetLogoutImmediatelyAsync()
        {
            return GetValueOrDefaultAsync(AppPropertyKey.LogoutImmediately, false, Convert.ToBoolean);
        }

        /// <summary>
        /// Loaded and saved like RecordIndexId: null when unset, and assigning null deletes the
        /// key.
        /// </summary>
        private static int? _LocationPeriod;
        internal static int? LocationPeriod
        {
            get
            {
                if (_LocationPeriod != null)
                {
                    return _LocationPeriod;
                }
                var value = Task.Run(async () =>
                    await GetValueOrDefaultAsync(AppPropertyKey.LocationPeriod, string.Empty))
                .Result;
                if (!string.IsNullOrEmpty(value))
                {
                    return _LocationPeriod = Convert.ToInt32(value);
                }
                return _LocationPeriod = null;
            }
            set
            {
                _LocationPeriod = value;
                Task.Run(async () =>
                    await SetValueAsync(AppPropertyKey.LocationPeriod, _LocationPeriod.ToString()))
                .ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }

        /// <summary>
        /// Writes only to the store; _QrCode and _Pin are not changed, so a later get may return a
        /// cached value that was just deleted.
        /// </summary>
        private static void ClearSecurityData(XSecurityMode securityMode)
        {
            if (securityMode == default(XSecurityMode))
            {
                // In the default mode both secrets are deleted, since SetValueAsync removes a key
                // when given null.
                Task.Run(async()=>await SetValueAsync(AppPropertyKey.QrCode, null)).ConfigureAwait(false).GetAwaiter().GetResult();
                Task.Run(async () => await SetValueAsync(AppPropertyKey.Pin, null)).ConfigureAwait(false).GetAwaiter().GetResult();
            }
            else if (securityMode == XSecurityMode.SecurityMedium)
            {
                // For SecurityMedium, the cached QR code is written back and the PIN is removed. A null cached
                // code also removes the QR code.
                Task.Run(async () => await SetValueAsync(AppPropertyKey.QrCode, _QrCode)).ConfigureAwait(false).GetAwaiter().GetResult();
                Task.Run(async () => await SetValueAsync(AppPropertyKey.Pin, null)).ConfigureAwait(false).GetAwaiter().GetResult();
            }
            else
            {
                // For any other mode both cached values are written back. A null cache deletes the
                // stored value, as happens for the PIN after it was set under a mode other than
                // SecurityLow.
                Task.Run(async () => await SetValueAsync(AppPropertyKey.QrCode, _QrCode)).ConfigureAwait(false).GetAwaiter().GetResult();
                Task.Run(async () => await SetValueAsync(AppPropertyKey.Pin, _Pin)).ConfigureAwait(false).GetAwaiter().GetResult();
            }
        }
    }
}
