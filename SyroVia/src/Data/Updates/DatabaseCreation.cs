using System.Linq;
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

            // GroupRepository's queries name these; the membership tables have no source in this app.
            await connection.ExecuteAsync("CREATE VIEW IF NOT EXISTS [RecordIndexGroup] AS SELECT RecordIndexId, GroupId FROM [RecordGroup]").ConfigureAwait(false);
            await connection.ExecuteAsync("CREATE VIEW IF NOT EXISTS [UserGroupMembership] AS SELECT GroupId AS GroupID, UserId AS UserID FROM [UserGroup] WHERE 0").ConfigureAwait(false);
            await connection.ExecuteAsync("CREATE VIEW IF NOT EXISTS [UserRecordIndexMembership] AS SELECT GroupId AS MembershipID, UserId AS UserID FROM [UserGroup] WHERE 0").ConfigureAwait(false);

            // MediaFileRepository's list queries read these columns too: the owner is the file's user, the rest stay empty.
            // Only those the table lacks, read and added under one lock: the PIN entry and the first security list may both run the creation.
            await connection.RunInTransactionAsync(db =>
            {
                var columns = db.QueryScalars<string>("SELECT [name] FROM pragma_table_xinfo('MediaFile')");
                foreach (string column in new[] { "SortIndex", "AspectRatio", "Duration", "Height", "Width", "FilePath", "ThumbnailPath", "MediaType", "IsSaved", "CreatedOn", "EditedOn" }.Except(columns))
                {
                    db.Execute("ALTER TABLE [MediaFile] ADD COLUMN [" + column + "]");
                }

                if (!columns.Contains("OwnerId"))
                {
                    db.Execute("ALTER TABLE [MediaFile] ADD COLUMN [OwnerId] AS ([OwnerUserId])");
                }
            }).ConfigureAwait(false);

            await connection.ExecuteAsync("CREATE TABLE IF NOT EXISTS [SystemSettings] ([Name] TEXT PRIMARY KEY NOT NULL, [Value] TEXT)").ConfigureAwait(false);
            await connection.ExecuteAsync("INSERT OR REPLACE INTO [SystemSettings] ([Name], [Value]) VALUES (?, ?)", "X509SelfSignedCertificateKey", string.Empty).ConfigureAwait(false);
            await connection.ExecuteAsync("INSERT OR REPLACE INTO [SystemSettings] ([Name], [Value]) VALUES (?, ?)", "Version", 1).ConfigureAwait(false);

            return 1;
        }
    }
}
