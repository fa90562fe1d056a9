/*
 * Brings the SQLite schema forward one version at a time. Each method is tagged with its from and
 * to version, passes its schema changes to UpdateAsync, and resolves to the new version number.
 * The steps form an unbroken chain from 0 to 22, each starting where the previous one ends, so
 * they have to run in that order. Most steps add columns with ALTER TABLE ADD, while the 15 to 16
 * step rebuilds the Poster table. Each step's changes run inside one transaction.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using SyroVia.Diagnostics;

namespace SyroVia.Data.Updates
{
    internal partial class DatabaseUpdates
    {
        /// <summary>
        /// Rerunning a column-adding step on a table that already has the column makes SQLite fail
        /// with a duplicate column error, so a step may run only from its own starting version.
        /// </summary>
        [DatabaseUpdate(0, 1)]
        internal Task<int> UpdateToVersion1Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(0, 1, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "Collection", "ID", "TEXT");
        });

        [DatabaseUpdate(1, 2)]
        internal Task<int> UpdateToVersion2Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(1, 2, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "CollectionItem", "Data", "BLOB");
        });

        [DatabaseUpdate(2, 3)]
        internal Task<int> UpdateToVersion3Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(2, 3, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "CollectionItem", "RegionName", "TEXT");
        });

        [DatabaseUpdate(3, 4)]
        internal Task<int> UpdateToVersion4Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(3, 4, connection, delegate (SQLite.SQLiteConnection db)
        {
            // Both columns are added in the same transaction, so if the second ALTER throws, the
            // first is rolled back too and no version number is returned.
            UpdateSchema(db, "CollectionItem", "OwnerUsername", "TEXT");
            UpdateSchema(db, "CollectionItem", "OwnerPic", "TEXT");
        });

        [DatabaseUpdate(4, 5)]
        internal Task<int> UpdateToVersion5Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(4, 5, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "CollectionItem", "FileType", "TEXT");
        });

        [DatabaseUpdate(5, 6)]
        internal Task<int> UpdateToVersion6Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(5, 6, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "CollectionItem", "FileSize", "INT");
        });

        [DatabaseUpdate(6, 7)]
        internal Task<int> UpdateToVersion7Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(6, 7, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "CollectionItem", "Tags", "TEXT");
            UpdateSchema(db, "CollectionItem", "Type", "INT");
            UpdateSchema(db, "CollectionItem", "LocalPath", "TEXT");
        });

        [DatabaseUpdate(7, 8)]
        internal Task<int> UpdateToVersion8Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(7, 8, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "CollectionItem", "SourceUrl", "TEXT");
            UpdateSchema(db, "CollectionItem", "SourceId", "TEXT");
        });

        [DatabaseUpdate(8, 9)]
        internal Task<int> UpdateToVersion9Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(8, 9, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "CollectionItem", "ParentID", "TEXT");
            UpdateSchema(db, "CollectionItem", "ChildID", "TEXT");
        });

        [DatabaseUpdate(9, 10)]
        internal Task<int> UpdateToVersion10Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(9, 10, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "Download", "Url", "TEXT");
        });

        [DatabaseUpdate(10, 11)]
        internal Task<int> UpdateToVersion11Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(10, 11, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "Download", "DownloadType", "INT");
        });

        [DatabaseUpdate(11, 12)]
        internal Task<int> UpdateToVersion12Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(11, 12, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "Download", "ParsedJSON", "TEXT");
        });

        [DatabaseUpdate(12, 13)]
        internal Task<int> UpdateToVersion13Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(12, 13, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "Download", "DownloadRecord", "TEXT");
        });

        /// <summary>
        /// Hands a named method, rather than an inline body, to the same transactional wrapper.
        /// </summary>
        [DatabaseUpdate(13, 14)]
        internal Task<int> UpdateToVersion14Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(13, 14, connection, UpdateToVersion14);

        [DatabaseUpdate(14, 15)]
        internal Task<int> UpdateToVersion15Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(14, 15, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "PollChoice", "ResponseCount", "INT");
        });


        [DatabaseUpdate(15, 16)]
        internal Task<int> UpdateToVersion16Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(15, 16, connection, delegate (SQLite.SQLiteConnection db)
        {
            // Rebuilds Poster with exactly these eight columns: PostID becomes the primary key and
            // HasAnyPoll defaults to 0. FrontPicture has an empty constraint, so its clause is
            // just its name and type.
            UpdateSchema(db, "Poster", new ColumnDefinition[8] { new ColumnDefinition("PostID", "TEXT", "PRIMARY KEY NOT NULL"), new ColumnDefinition("ChannelID", "TEXT", "NOT NULL"), new ColumnDefinition("DisplayName", "TEXT", "NOT NULL"), new ColumnDefinition("Picthumb", "TEXT", "NOT NULL"), new ColumnDefinition("Content", "TEXT", "NOT NULL"), new ColumnDefinition("FrontPicture", "TEXT", string.Empty), new ColumnDefinition("DateCreated", "DATETIME", "NOT NULL"), new ColumnDefinition("HasAnyPoll", "INT", "DEFAULT 0") });
        });

        [DatabaseUpdate(16, 17)]
        internal Task<int> UpdateToVersion17Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(16, 17, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "File", "Thumbnail", "TEXT");
        });

        [DatabaseUpdate(17, 18)]
        internal Task<int> UpdateToVersion18Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(17, 18, connection, delegate (SQLite.SQLiteConnection db)
        {
            // Adds eight columns to Post in one transaction, none with a default clause, so rows
            // that already exist read NULL in each of them.
            UpdateSchema(db, "Post", "GroupName", "TEXT");
            UpdateSchema(db, "Post", "HideCount", "INT");
            UpdateSchema(db, "Post", "LovesCount", "INT");
            UpdateSchema(db, "Post", "Privacy", "INT");
            UpdateSchema(db, "Post", "Permissions", "INT");
            UpdateSchema(db, "Post", "BookmarksCount", "INT");
            UpdateSchema(db, "Post", "LikesCount", "INT");
            UpdateSchema(db, "Post", "ChannelType", "INT");
        });

        [DatabaseUpdate(18, 19)]
        internal Task<int> UpdateToVersion19Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(18, 19, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "Comment", "URLHyperlinks", "TEXT");
        });

        [DatabaseUpdate(19, 20)]
        internal Task<int> UpdateToVersion20Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(19, 20, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "File", "IsFullListPost", "INT");
        });

        [DatabaseUpdate(20, 21)]
        internal Task<int> UpdateToVersion21Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(20, 21, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "Download", "Thumbnail", "TEXT");
        });


        [DatabaseUpdate(21, 22)]
        internal Task<int> UpdateToVersion22Async(SQLite.SQLiteAsyncConnection connection) => UpdateAsync(21, 22, connection, delegate (SQLite.SQLiteConnection db)
        {
            UpdateSchema(db, "Download", "RelationshipID", "TEXT");
        });



        /// <summary>
        /// Builds and runs a single-column statement such as ALTER TABLE CollectionItem ADD
        /// FileSize INT, with the names joined into the SQL text rather than bound as parameters.
        /// </summary>
        private static void UpdateSchema(SQLite.SQLiteConnection connection, string table, string column, string dataType) =>
            connection.CreateCommand("ALTER TABLE " + table + " ADD " + column + " " + dataType, Array.Empty<object>()).ExecuteNonQuery();

        /// <summary>
        /// ALTER TABLE ADD cannot set a primary key, so this overload rebuilds the whole table
        /// instead. A column of the old table that is not listed is lost with the dropped copy.
        /// Every listed column must already exist in the old table, or the copying SELECT fails.
        /// </summary>
        private static void UpdateSchema(SQLite.SQLiteConnection connection, string table, ColumnDefinition[] columns)
        {
            string text = "NewTable_" + table;
            // The rename has to come first, because CREATE TABLE with the original name would fail
            // while that table still exists; for Poster the old data sits in NewTable_Poster.
            connection.CreateCommand("ALTER TABLE " + table + " RENAME TO " + text + " ", Array.Empty<object>()).ExecuteNonQuery();
            // Each clause comes from ColumnDefinition.ToString, so the Poster step yields CREATE
            // TABLE Poster (PostID TEXT PRIMARY KEY NOT NULL, ChannelID TEXT NOT NULL, ...).
            connection.CreateCommand("CREATE TABLE " + table + " (" + string.Join(", ", columns.Select((ColumnDefinition column) => column.ToString())) + ")", Array.Empty<object>()).ExecuteNonQuery();
            // One comma-joined name list serves as both the target and the source columns, so
            // values are copied across by name in the listed order.
            string text2 = string.Join(", ", columns.Select((ColumnDefinition column) => column.Name));
            connection.CreateCommand("INSERT INTO " + table + " (" + text2 + ") SELECT " + text2 + " FROM " + text + " ", Array.Empty<object>()).ExecuteNonQuery();
            // Dropping the renamed table last keeps the old data until the copy has succeeded;
            // inside the transaction, a failure at any earlier command rolls the whole rebuild
            // back.
            connection.CreateCommand("DROP TABLE IF EXISTS  " + text + " ", Array.Empty<object>()).ExecuteNonQuery();
        }

        /// <summary>
        /// RunInTransactionAsync hands the action a synchronous connection and commits only if the
        /// action returns without throwing.
        /// </summary>
        private async Task<int> UpdateAsync(int fromVersion, int toVersion, SQLite.SQLiteAsyncConnection connection, Action<SQLite.SQLiteConnection> update)
        {
            await connection.RunInTransactionAsync(delegate (SQLite.SQLiteConnection db)
            {
                update(db);
            }).ConfigureAwait(continueOnCapturedContext: false);
            // The target version comes back only after the transaction has finished; a failing
            // update throws out of the await above, so no version is reported for it.
            return toVersion;
        }
    }
}
