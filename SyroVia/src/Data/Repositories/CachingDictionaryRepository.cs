/*
 * Wraps another dictionary repository so that reads go through FuncCache instances and saves stay
 * in memory until committed. Each read method hands its key to one cache, and that cache's loader
 * calls the wrapped repository. SaveAsync loads the current entry through the matching cache,
 * edits it and writes it back with WriteValue, without calling the wrapped repository.
 * CommitChangesAsync then replays the changes from the global, record and user caches into the
 * wrapped SaveAsync and clears those caches, so nothing saved reaches the wrapped store until it
 * runs.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Dalrinor.Protobuf;
using SyroVia.Common;
using SyroVia.Data.Models;

namespace SyroVia.Data.Repositories
{
	internal class CachingDictionaryRepository : IDictionaryRepository
	{
		/// <summary>
		/// Target of CommitChangesAsync; reads reach it only through the cache loaders below.
		/// </summary>
		readonly IDictionaryRepository inner;
		readonly FuncCache<string, Models.Dictionary> globalCache;
		readonly FuncCache<(int recordId, string name), Models.Dictionary> recordCache;
		readonly FuncCache<(Guid userId, string name), Models.Dictionary> userCache;
		readonly FuncCache<Guid, Models.Dictionary> uniqueIdCache;

		public CachingDictionaryRepository(IDictionaryRepository dictionaryRepository)
		{
			inner = dictionaryRepository;
			globalCache = new FuncCache<string, Models.Dictionary>(async name => await dictionaryRepository.ReadGlobalAsync(name), StringComparer.OrdinalIgnoreCase);
			// Names are compared here with ==, which is case-sensitive, unlike the global cache:
			// "Notes" and "notes" share one global entry but are two separate record entries.
			recordCache = new FuncCache<(int recordId, string name), Models.Dictionary>(key => dictionaryRepository.ReadRecordAsync(key.recordId, key.name), new LambaEqualityComparer<(int recordId, string name)>((a1, a2) => a1.recordId == a2.recordId && a1.name == a2.name));
			userCache = new FuncCache<(Guid userId, string name), Models.Dictionary>(key => dictionaryRepository.ReadUserAsync(key.userId, key.name), new LambaEqualityComparer<(Guid userId, string name)>((a1, a2) => a1.userId == a2.userId && a1.name == a2.name));
			uniqueIdCache = new FuncCache<Guid, Models.Dictionary>((Guid uniqueId) => dictionaryRepository.ReadByUniqueId(uniqueId));
		}

		public bool HasChanges => globalCache.HasChanges || recordCache.HasChanges || userCache.HasChanges;

		public Task<Models.Dictionary> ReadGlobalAsync(string name) { return globalCache.GetValueAsync(name); }
		public Task<Models.Dictionary> ReadRecordAsync(int recordId, string name) { return recordCache.GetValueAsync((recordId, name)); }
		public Task<Models.Dictionary> ReadUserAsync(Guid userId, string name) { return userCache.GetValueAsync((userId, name)); }
		public Task<Models.Dictionary> ReadByUniqueId(Guid uniqueId) { return uniqueIdCache.GetValueAsync(uniqueId); }

		public async Task<bool> SaveAsync(int recordId, Guid userId, string name, string value, XDataType dataType, string lastEditBy)
		{
			// The name picks the scope: global entries are keyed by name alone, user entries by
			// user and name, and all other entries by record and name.
			if (DictionaryRepository.IsGlobal(name))
			{
				var a = await globalCache.GetValueAsync(name);
				if (a == null) {
					a = new Models.Dictionary { DataType = dataType, Name = name };
				}
				// Only a changed value is written back, so saving the same value again records no
				// change; dataType is applied only when the entry is created here.
				if (a.Value != value) {
					a.Value = value;
					a.LastEditBy = lastEditBy;
					globalCache.WriteValue(name, a);
				}
			}
			else if (DictionaryRepository.IsUser(name))
			{
				var a = await userCache.GetValueAsync((userId, name));
				if (a == null) {
					a = new Models.Dictionary { DataType = dataType, Name = name };
				}
				if (a.Value != value) {
					a.UserId = userId;
					a.Value = value;
					a.LastEditBy = lastEditBy;
					userCache.WriteValue((userId, name), a);
				}
			}
			else
			{
				var a = await recordCache.GetValueAsync((recordId, name));
				if (a == null) {
					a = new Models.Dictionary { DataType = dataType, Name = name };
				}
				if (a.Value != value) {
					a.RecordId = recordId;
					a.Value = value;
					a.LastEditBy = lastEditBy;
					recordCache.WriteValue((recordId, name), a);
				}
			}

			return true;
		}

		public async Task CommitChangesAsync()
		{
			foreach (var changedDictionary in globalCache.Changes.Union(recordCache.Changes).Union(userCache.Changes))
			{
				// Global entries never get a record or user id in SaveAsync, so they are passed on
				// as 0 and Guid.Empty.
				await inner.SaveAsync(changedDictionary.RecordId ?? 0, changedDictionary.UserId ?? Guid.Empty, changedDictionary.Name, changedDictionary.Value, changedDictionary.DataType, changedDictionary.LastEditBy);
			}

			// The caches are cleared only after every save has been awaited, so no change is
			// dropped before it reaches the wrapped repository.
			globalCache.Clear();
			recordCache.Clear();
			userCache.Clear();
		}
	}
}
