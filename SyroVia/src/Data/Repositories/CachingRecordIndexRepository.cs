/*
 * Wraps a record index repository so that each of its four reads goes through its own FuncCache,
 * keyed by that read's arguments.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data.Models;

namespace SyroVia.Data.Repositories
{
	public class CachingRecordIndexRepository : IRecordIndexRepository
	{
		readonly FuncCache<Guid, RecordIndex[]> listIndexes;
		/// <summary>
		/// As a ValueTuple key, recordTypeIds is compared with the passed object's own Equals,
		/// which for arrays and List&lt;int&gt; is reference equality, so the same ids in a new
		/// list form a new key.
		/// </summary>
		readonly FuncCache<(Guid userId, IEnumerable<int> recordTypeIds, ColumnSort columnSort), List<RecordIndex>> listAsync;
		readonly FuncCache<int, RecordIndex> loadAsync;
		readonly FuncCache<int, RecordIndex> loadByServerIdAsync;

		public CachingRecordIndexRepository(IRecordIndexRepository recordIndexRepository)
		{
			this.listIndexes = new FuncCache<Guid, RecordIndex[]>(recordIndexRepository.ListAsync);
			this.listAsync = new FuncCache<(Guid userId, IEnumerable<int> recordTypeIds, ColumnSort columnSort), List<RecordIndex>>(((Guid, IEnumerable<int> recordTypeIds, ColumnSort) a) => recordIndexRepository.ListAsync(a.Item1, a.Item2, a.Item3));
			this.loadAsync = new FuncCache<int, RecordIndex>(recordIndexRepository.LoadAsync);
			// LoadAsync and LoadByServerIdAsync both take an int, so each has its own cache and a
			// local id never meets a server id with the same number.
			this.loadByServerIdAsync = new FuncCache<int, RecordIndex>(recordIndexRepository.LoadByServerIdAsync);
		}


		public Task<RecordIndex[]> ListAsync(Guid userId) => listIndexes.GetValueAsync(userId);

		/// <summary>
		/// A missing columnSort stays null and becomes part of the key.
		/// </summary>
		public Task<List<RecordIndex>> ListAsync(Guid userId, IEnumerable<int> recordTypeIds, ColumnSort columnSort = null) => listAsync.GetValueAsync((userId, recordTypeIds, columnSort));

		public Task<RecordIndex> LoadAsync(int recordIndexId) => loadAsync.GetValueAsync(recordIndexId);

		public Task<RecordIndex> LoadByServerIdAsync(int serverRecordIndexId) => loadByServerIdAsync.GetValueAsync(serverRecordIndexId);
	}
}
