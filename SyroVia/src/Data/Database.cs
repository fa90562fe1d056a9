/*
 * Keeps one shared SQLite connection to an encrypted database file, tracks the database's
 * lifecycle state and applies schema updates. InitialiseAsync stores the key, checks whether the
 * file exists and reads the stored version, then sets the state to NoKey, NotCreated, LoginFail,
 * UpdatesRequired, Ready or CriticalError. RunUpdatesAsync uses the versions captured during that
 * step, so it must run after InitialiseAsync; it calls the DatabaseUpdates methods marked with
 * DatabaseUpdateAttribute as a chain. The connection, key and state are static, so every instance
 * shares them, while the two version numbers belong to each instance.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;
using SyroVia.Common;
using SyroVia.Data.Updates;
using SyroVia.Diagnostics;
using SyroVia.IO;

#nullable enable

namespace SyroVia.Data
{
	internal sealed class Database
	{
		private static SQLiteAsyncConnection? _connection;
		private int _currentVersion;
		private int _newestVersion;
		private static string? _dataKey;


		internal const string
			FallbackKey
				= "REPLACE_WITH_FALLBACK_DATABASE_KEY";

		private static DatabaseState _state;

		/// <summary>
		/// Creates the shared connection on the first call and returns the same one afterwards. It
		/// throws until a key with content has been stored, so InitialiseAsync must run first.
		/// </summary>
		internal static SQLiteAsyncConnection GetConnection()
		{
			if (_connection == null)
			{
				if (!Key.HasContent())
				{
					throw new InvalidOperationException(
						"Attempted to create a database connection before database encryption key was available.");
				}

				LogService.Debug("Creating database connection.");
				// The file path is resolved only here, so a later change to AppSettings.dbName has
				// no effect until Destroy clears the connection. The second argument makes
				// sqlite-net store DateTime values as ticks.
				_connection = new SQLiteAsyncConnection(new SQLiteConnectionString(GetDatabaseFilePath(), true, key: Key));
				LogService.Debug("Database connection created.");
			}

			return _connection;
		}

		internal static string? Key => _dataKey;
		/// <summary>
		/// Gives FallbackKey whenever the stored key is null or empty.
		/// </summary>
		internal static string KeyOrFallback => string.IsNullOrEmpty(Key) ? FallbackKey : Key!;


		internal static DatabaseState State => _state;

		private static void SetState(DatabaseState state) => _state = state;


		internal async Task<DatabaseState> InitialiseAsync(string dataKey)
		{
			LogService.Debug("Initialising Database.");

			// The key is stored before the empty check, so an empty key also replaces any earlier
			// one, and GetConnection will then throw.
			_dataKey = dataKey;

            //If no key is supplied, do not connect. 
            if (string.IsNullOrEmpty(dataKey))
			{
				SetState(DatabaseState.NoKey);
				return State;
			}

			// For a missing file, the infrastructure flag and transaction id are reset, and a
			// default file name is used if none is set. The version check below still runs; it
			// normally opens a new file whose SystemSettings query fails, which leaves the state
			// NotCreated.
			if (!DatabaseFileExists())
			{
                AppSettings.HasInfrastructure = false;
                AppSettings.TransactionId = 0;

                if (string.IsNullOrEmpty(AppSettings.dbName))
				{
					AppSettings.dbName = "data.sqlite3";
				}
				SetState(DatabaseState.NotCreated);
			}

			await InitialiseVersionAndContinueAsync();

			return State;
		}
		
		/// <summary>
		/// Closes the connection synchronously, deletes the file and switches to a fresh GUID file
		/// name, so the next GetConnection opens a new file. The state becomes NotCreated even if
		/// any of these steps throws.
		/// </summary>
		internal void Destroy()
        {
			LogService.Debug("Destroy Database");
			
			try
			{
				_connection?.CloseAsync().GetAwaiter().GetResult();
				_connection = null;

				var info = new FileInfo(GetDatabaseFilePath());
				
				if (info.Exists)
				{
					LogService.Debug("Delete Existing Database " + info.FullName);
					info.Delete();
				}

				AppSettings.dbName = Guid.NewGuid() + ".sqlite3";
			}
			catch (Exception e)
			{
				LogService.Error("Error destroying database", e);
			}

			SetState(DatabaseState.NotCreated);
		}

		/// <summary>
		/// Runs from the version read by the last InitialiseAsync to the newest version declared by
		/// the update methods.
		/// </summary>
		internal Task RunUpdatesAsync()
		{
			return UpdateFromVersionToVersion(_currentVersion, _newestVersion);
		}

		private bool DatabaseFileExists()
		{
			try
			{
				var databaseInfo = new FileInfo(GetDatabaseFilePath());
				LogService.Debug("Database File Information: " + databaseInfo.FullName + " exists " +
								 databaseInfo.Exists);

				return databaseInfo.Exists;
			}
			catch (Exception e)
			{
				LogService.Error("Error checking if database file exists", e);
			}

			return false;
		}

		private async Task InitialiseVersionAndContinueAsync()
		{
			LogService.Debug("Initialising database version.");

			try
			{
				_currentVersion = 0;
				_newestVersion = GetNewestVersion(typeof(DatabaseUpdates));

				try
				{
					SQLiteAsyncConnection c = GetConnection();

					// The Version row is only read when the X509 key row exists; otherwise the
					// current version stays 0.
					var x509InitialisedValue = await c.ExecuteScalarAsync<string>
						("SELECT * FROM [SystemSettings] WHERE [Name] = 'X509SelfSignedCertificateKey'");

					//If the first thing we do was update, then we may not have the first records.
					if (!string.IsNullOrWhiteSpace(x509InitialisedValue))
					{
						var versionValue = await c.ExecuteScalarAsync<int>
							("SELECT [Value] FROM [SystemSettings] WHERE [Name] = 'Version'");

						_currentVersion = versionValue;
					}
				}
				catch (SQLiteException ex)
				{
				    LogService.Error("Could not create database connection.", ex);
					// NonDBFile means the file cannot be read as a database with this key, which
					// is reported as LoginFail. Other SQLite errors here fall through with version
					// 0, giving NotCreated.
					if (ex.Result == SQLite3.Result.NonDBFile)
					{
						SetState(DatabaseState.LoginFail);
						return;
					}
				}

				// Example: with a stored version of 3 and a newest version of 5 the state is
				// UpdatesRequired; with a stored version of 5 it is Ready.
				if (_currentVersion == 0)
				{
					SetState(DatabaseState.NotCreated);
				}
				else if (_newestVersion != _currentVersion)
				{
					SetState(DatabaseState.UpdatesRequired);
				}
	            else
				{
					SetState(DatabaseState.Ready);
				}
			}
			catch (SQLiteException ex)
			{
				LogService.Error("Could not create database connection.", ex);
				SetState(DatabaseState.CriticalError);
			}

			LogService.Debug("Database state is now: " + State);
		}

		/// <summary>
		/// Returns the highest ToVersion among the update attributes, or 1 when there are none.
		/// Example: methods marked 1→2 and 2→3 give 3.
		/// </summary>
		private int GetNewestVersion(Type updatesType)
		{
			return updatesType.GetRuntimeMethods()
				.SelectMany(m => m.GetCustomAttributes(typeof(DatabaseUpdateAttribute), true))
				.OfType<DatabaseUpdateAttribute>()
				.OrderBy(a => a.FromVersion)
				.Select(a => a.ToVersion)
				.DefaultIfEmpty(1)
				.Max();
		}

		/// <summary>
		/// Requests a new file system service instance each time it is called.
		/// </summary>
		private static string GetDatabaseFilePath()
			=> Path.Combine(DependencyService.Get<IFileSystemService>(DependencyFetchTarget.NewInstance).GetStorageDirectory(), AppSettings.dbName);

		/// <summary>
		/// Collects the update methods whose range lies inside the requested range, keyed by
		/// FromVersion; two methods sharing a FromVersion make Add throw. The methods run in
		/// ascending order, and each must start at the version reached so far. Example: from 1 to 3
		/// with methods 1→2 and 2→3, the first returns 2, which matches the next key, and that one
		/// returns 3.
		/// </summary>
		private async Task UpdateFromVersionToVersion(int fromVersion, int toVersion)
		{
			var inscope = new DatabaseUpdates();

			Dictionary<int, MethodInfo> methods = new Dictionary<int, MethodInfo>();

			foreach (MethodInfo info in typeof(DatabaseUpdates).GetRuntimeMethods())
			{
				foreach (object attribute in info.GetCustomAttributes(typeof(DatabaseUpdateAttribute), true))
				{
					if (attribute is DatabaseUpdateAttribute update
						&& update.FromVersion >= fromVersion && update.ToVersion <= toVersion)
					{
						methods.Add(update.FromVersion, info);
					}
				}
			}

			var conn = GetConnection();

			foreach (KeyValuePair<int, MethodInfo> method in methods.OrderBy(m => m.Key))
			{
				if (method.Key != fromVersion)
				{
					throw new ArgumentException($"Fail updates {method.Key} from {fromVersion}");
				}

				try
				{
					// Each update method takes the connection as its only argument and returns a
					// Task<int> with the new version. If a method throws, fromVersion keeps its
					// old value, so the next key check or the final check throws.
					fromVersion = await (Task<int>) method.Value.Invoke(inscope, new object[] { conn });
				}
				catch (Exception e)
				{
					LogService.Error($"Error updating from version: {method.Key}", e);
				}
			}

			// Also throws when no method matched but the two versions differ.
			if (fromVersion != toVersion)
			{
				throw new ArgumentException($"Error updating to {toVersion} from {fromVersion}");
			}

			SetState(DatabaseState.Ready);
			LogService.Info($"Database updated to {fromVersion} and has state {State}");
		}
	}
}
