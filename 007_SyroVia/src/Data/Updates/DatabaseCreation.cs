using System.Threading.Tasks;
using SQLite;
using SyroVia.Data.Models;

namespace SyroVia.Data.Updates
{
    internal partial class DatabaseUpdates
    {
        /// <summary>
        /// Creates this app's tables from its models, and the SystemSettings rows that
        /// Database reads to find the version of an existing file.
        /// </summary>
        [DatabaseUpdate(0, 1)]
        internal async Task<int> CreateDatabaseAsync(SQLiteAsyncConnection connection)
        {
            await connection.CreateTablesAsync(CreateFlags.None,
                typeof(Configuration), typeof(Dictionary), typeof(Feature), typeof(Form), typeof(FormData),
                typeof(FormGroup), typeof(FormVersion), typeof(Group), typeof(GroupFeature), typeof(Increment),
                typeof(IncrementValue), typeof(MediaAlbum), typeof(MediaFile), typeof(Message), typeof(MessageFile),
                typeof(RecordGroup), typeof(RecordIndex), typeof(RecordType), typeof(ServerFile), typeof(User),
                typeof(UserActivity), typeof(UserGroup)).ConfigureAwait(false);

            await connection.ExecuteAsync("CREATE TABLE IF NOT EXISTS [SystemSettings] ([Name] TEXT PRIMARY KEY NOT NULL, [Value] TEXT)").ConfigureAwait(false);
            await connection.ExecuteAsync("INSERT OR REPLACE INTO [SystemSettings] ([Name], [Value]) VALUES (?, ?)", "X509SelfSignedCertificateKey", string.Empty).ConfigureAwait(false);
            await connection.ExecuteAsync("INSERT OR REPLACE INTO [SystemSettings] ([Name], [Value]) VALUES (?, ?)", "Version", 1).ConfigureAwait(false);

            return 1;
        }
    }
}
