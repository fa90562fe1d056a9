/*
 * Keeps named dictionary values in a local SQLite table and applies incoming XDictionary messages
 * to it. The name's prefix decides the scope: global, per user, or per record. Incoming messages
 * map to rows through CreateMessageFields, after the server record id is resolved to a local
 * RecordIndex. ReadExistingDictionary then returns either the stored row or a new unsaved row with
 * DictionaryId 0. CreateDictionaryAsync inserts or updates that row, and CreateDatabaseFields
 * keeps whichever value has the later LastEditDate. SaveAsync records a local edit and queues the
 * row as an outgoing insert packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Dalrinor.Protobuf;
using SyroVia.Data.Models;
using SyroVia.Diagnostics;

namespace SyroVia.Data.Repositories
{
	public class DictionaryRepository : RepositoryBase, IDictionaryRepository
	{
		#region Constructor

		public DictionaryRepository()
		{
		}

		#endregion

		#region Embedded Members

		// all of these create/delete without transaction logging and repository behavior
		// allows extremely fast message processing

		internal async Task CreateAllAsync(IEnumerable<XDictionary> dt, bool runAsTransaction = true)
		{
			// Each pair holds the row found for the incoming message's scope (or a new unsaved
			// one) next to the mapped incoming row, so the transaction below needs no further
			// reads.
			var rows = new List<(Models.Dictionary existing, Models.Dictionary incoming)>();
			foreach (XDictionary d in dt)
			{
				// If no local RecordIndex matches the server id, CreateMessageFields leaves
				// RecordId null.
				RecordIndex ri = await new RecordIndexRepository().ReadByServerIdAsync(d.RecordID).ConfigureAwait(false);
				Models.Dictionary ld = CreateMessageFields(d, ri);
				// User-scoped names need a non-null UserId and record-scoped names a non-null
				// RecordId; otherwise ReadExistingDictionary throws, and nothing in this method
				// catches it.
				rows.Add((await ReadExistingDictionary(d.Name, ld.UserId, ld.RecordId).ConfigureAwait(false), ld));
			}

			// sqlite doesn't like async commands in a transaction (the connection's lock is held
			// by it): the rows are read above and written here through the transaction's connection.
			await Database.GetConnection().RunInTransactionAsync(conn =>
			{
				foreach (var (exR, ld) in rows)
				{
					// The stored row is removed before the incoming row is inserted, so the
					// message replaces it instead of adding a second row with the same scope and
					// name.
					conn.Delete(exR);
					conn.Insert(ld);
				}
			}).ConfigureAwait(false);
		}

		internal async Task<bool> CreateAsync(XDictionary p)
		{
			try
			{
				RecordIndex ri = await new RecordIndexRepository().ReadByServerIdAsync(p.RecordID).ConfigureAwait(false);
				Models.Dictionary df = CreateMessageFields(p, ri);
				Models.Dictionary ld = await ReadExistingDictionary(p.Name, df.UserId, df.RecordId).ConfigureAwait(false);
				// The UniqueID goes with the values, as in the full download, so ReadByUniqueId finds the row.
				ld.UniqueId = df.UniqueId;
				// The incoming values are merged onto the stored row, so the row keeps its local
				// DictionaryId.
				int i = await CreateDictionaryAsync(ld, df.Value, df.DataType, df.LastEditBy, df.LastEditDate).ConfigureAwait(false);

				// Exactly one affected row counts as success. A stored row that is newer is still
				// written back, so it also returns true.
				return (i == 1);
			}
			catch (Exception ex)
			{
				// Failures, including malformed GUID strings, are logged and reported as false
				// rather than thrown.
				LogService.Error("DictionaryRepository.CreateAsync( XDictionary", ex);
			}
			return false;
		}

		internal Task<Models.Dictionary> LoadAsync(int dictionaryId)
		{
			return Database.GetConnection().FindAsync<Models.Dictionary>(dictionaryId);
		}

		internal Task<List<Models.Dictionary>> ListAsync()
		{
			return Database.GetConnection().Table<Models.Dictionary>().ToListAsync();
		}

		public Task<Models.Dictionary> ReadByUniqueId(Guid uniqueId)
		{
			return Database.GetConnection().Table<Models.Dictionary>().FirstOrDefaultAsync(d => d.UniqueId == uniqueId);
		}

		public Task<Models.Dictionary> ReadGlobalAsync(string name)
		{
			// Global rows are the ones with neither a user nor a record.
			return Database.GetConnection().FindWithQueryAsync<Models.Dictionary>("SELECT * FROM Dictionary WHERE Name = ? AND UserID IS NULL AND RecordIndexID IS NULL", name);
		}

		public Task<Models.Dictionary> ReadRecordAsync(int recordId, string name)
		{
			return Database.GetConnection().FindWithQueryAsync<Models.Dictionary>("SELECT * FROM Dictionary WHERE RecordIndexID = ? AND Name = ?", recordId, name);
		}

		public Task<Models.Dictionary> ReadUserAsync(Guid userId, string name)
		{
			return Database.GetConnection().FindWithQueryAsync<Models.Dictionary>("SELECT * FROM Dictionary WHERE UserID = ? AND Name = ?", userId, name);
		}

		/// <summary>
		/// The edit is stamped with the current UTC time, so CreateDatabaseFields treats it as
		/// newer than earlier stored values.
		/// </summary>
		public async Task<bool> SaveAsync(int recordId, Guid userId, string name, string value, XDataType dataType, string userName)
		{
			try
			{
				LogService.Debug($"Dictionary is saving record: {recordId}, name: {name}, value: {value}.");
				Models.Dictionary d = await ReadExistingDictionary(name, userId, recordId).ConfigureAwait(false);

				await CreateDictionaryAsync(d, value, dataType, userName, DateTime.UtcNow).ConfigureAwait(false);
				RecordIndex ri = d.RecordId == null ? null : await new RecordIndexRepository().LoadAsync((int)d.RecordId).ConfigureAwait(false);
				XDictionary xd = new XDictionary
				{
					DictionaryID = d.DictionaryId,
					RecordID = ri?.ServerRecordIndexId ?? -1,
					UserID = d.UserId == null ? string.Empty : d.UserId.ToString(),
					Name = d.Name,
					Value = d.Value,
					DataType = d.DataType,
					UniqueID = d.UniqueId == null ? Guid.NewGuid().ToString() : d.UniqueId.ToString(),
					LastEditBy = d.LastEditBy,
					LastEditDate = d.LastEditDate.Ticks
				};

				OutgoingDataWriter.WriteData(xd, XPacketType.PtDictionary, XAction.Insert, d.DictionaryId.ToString(), false);

				return true;
			}
			catch (Exception ex)
			{
				LogService.Error("DictionaryRepository.SaveAsync", ex);
			}
			return false;
		}

		#endregion

		#region Helpers

		/// <summary>
		/// The work runs on the thread pool, and the caller receives its success flag.
		/// </summary>
		internal Task<bool> DeleteAsync(XDictionary p)
		{
			return Task.Run(async () =>
			{
				try
				{
					RecordIndex ri = await new RecordIndexRepository().ReadByServerIdAsync(p.RecordID).ConfigureAwait(false);
					Models.Dictionary dr = CreateMessageFields(p, ri);
					Models.Dictionary ld = await ReadExistingDictionary(p.Name, dr.UserId, dr.RecordId).ConfigureAwait(false);
					// A missing row counts as success, so repeating the same delete message is
					// harmless.
					if (ld == null)
					{
						// already deleted
						return true;
					}
					await Database.GetConnection().DeleteAsync<Models.Dictionary>(ld.DictionaryId).ConfigureAwait(false);
					return true;
				}
				catch (Exception ex)
				{
					LogService.Error("DictionaryRepository.DeleteAsync( XDictionary", ex);
				}
				return false;
			});
		}

		static Task<int> CreateDictionaryAsync(Models.Dictionary df, string value, XDataType dataType, string lastEditBy, DateTime lastEditDate)
		{
			// DictionaryId 0 marks a row that ReadExistingDictionary created but that is not
			// stored yet.
			return df.DictionaryId == 0 ?
				Database.GetConnection().InsertAsync(CreateDatabaseFields(df, value, dataType, lastEditDate, lastEditBy)) :
				Database.GetConnection().UpdateAsync(CreateDatabaseFields(df, value, dataType, lastEditDate, lastEditBy));
		}

		#region Mapping



		/// <summary>
		/// An empty UserID or UniqueID becomes null. A RecordIndex that is missing or has id 0 also
		/// gives a null RecordId, so the row is not tied to a record.
		/// </summary>
		static Models.Dictionary CreateMessageFields(XDictionary d, RecordIndex ri)
		{
			return new Models.Dictionary
			{
				DictionaryId = d.DictionaryID,
				RecordId = ri == null || ri.RecordIndexId == 0 ? default(int?) : ri.RecordIndexId,
				UserId = string.IsNullOrEmpty(d.UserID) ? default(Guid?) : new Guid(d.UserID),
				Name = d.Name,
				Value = d.Value,
				DataType = d.DataType,
				UniqueId = string.IsNullOrEmpty(d.UniqueID) ? default(Guid?) : new Guid(d.UniqueID),
				LastEditBy = d.LastEditBy,
				LastEditDate = new DateTime(d.LastEditDate)
			};
		}

		/// <summary>
		/// Global prefixes are tested first, then the user prefix. Any other name is treated as
		/// record-scoped.
		/// </summary>
		async Task<Models.Dictionary> ReadExistingDictionary(string n, Guid? userId, int? recordId)
		{
			Models.Dictionary d;
			if (IsGlobal(n))
			{
				d = await ReadGlobalAsync(n).ConfigureAwait(false);
				return d ?? new Models.Dictionary { Name = n };
			}

			if (IsUser(n))
			{
				Models.Dictionary dr = await ReadUserAsync(userId.Value, n).ConfigureAwait(false);
				return dr ?? new Models.Dictionary { Name = n, UserId = userId };
			}
			else
			{
				d = await ReadRecordAsync(recordId.Value, n).ConfigureAwait(false);
				return d ?? new Models.Dictionary { Name = n, RecordId = recordId };
			}
		}

		static Models.Dictionary CreateDatabaseFields(Models.Dictionary d, string value, XDataType dataType, DateTime lastEditDate, string lastEditBy)
		{
			//issue: messages can arrive out of time sequence (outside perf subnet paths)
			//sending dt from server makes this moot since if it's out of snyc the client clock is out of sync
			//if client eg travels to other timezone, server dt still spares
			if (d.DictionaryId != 0 && d.LastEditDate > lastEditDate)
			{
				LogService.Info("Latest dictionary update in store.");
				return d;
			}

			d.Value = value;
			d.DataType = dataType;
			d.LastEditDate = lastEditDate;
			d.LastEditBy = lastEditBy;
			return d;
		}

		#endregion

		public static bool IsGlobal(string name)
		{
			return name.StartsWith(CommandName.GLOBAL_CONSTANT, StringComparison.OrdinalIgnoreCase) || name.StartsWith(CommandName.GLOBAL_VALUE, StringComparison.OrdinalIgnoreCase);
		}

		public static bool IsUser(string name)
		{
			return name.StartsWith(CommandName.SYSTEM_SAVELOCAL, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Definitions are the GLOBAL_VALUE subset of the global names.
		/// </summary>
		public static bool IsDefinition(string name)
		{
			return name.StartsWith(CommandName.GLOBAL_VALUE, StringComparison.OrdinalIgnoreCase);
		}

		public static string GetNameFromDefinitionName(string name)
		{
			// Drops the first five characters and throws ArgumentOutOfRangeException for names
			// shorter than five.
			return name.Substring(5);
		}
		#endregion
	}
}
