/*
 * Serves form versions through two FuncCaches over the wrapped repository, one for each overload
 * of LoadFormAsync.
 */
using System;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data.Models;

namespace SyroVia.Data.Repositories
{
	internal class CachingFormVersionRepository : IFormVersionRepository
	{
		readonly FuncCache<string, FormVersion> cache;
		readonly FuncCache<Guid, FormVersion> guidCache;

		public CachingFormVersionRepository(IFormVersionRepository formVersionRepo)
		{
			// The method group binds to the string overload here and to the Guid one below by
			// delegate type, so a version read by string id and by Guid is held in two separate
			// caches.
			this.cache = new FuncCache<string, FormVersion>(formVersionRepo.LoadFormAsync, StringComparer.OrdinalIgnoreCase);
			this.guidCache = new FuncCache<Guid, FormVersion>(formVersionRepo.LoadFormAsync);
		}

		public Task<FormVersion> LoadFormAsync(string uniqueId)
		{
			return cache.GetValueAsync(uniqueId);
		}

		public Task<FormVersion> LoadFormAsync(Guid uniqueId) {
			return guidCache.GetValueAsync(uniqueId);
		}
	}
}
