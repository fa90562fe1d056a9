/*
 * Caches the full and locked form data lists of a wrapped repository, each keyed by the category
 * and form pair, so repeated loads for one pair go through the same cache entry.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data.Models;

namespace SyroVia.Data.Repositories
{
	internal class CachingFormDataRepository : IFormDataRepository
	{
		readonly FuncCache<(Guid categoryId, int formId), List<FormData>> all;
		readonly FuncCache<(Guid categoryId, int formId), List<FormData>> locked;

		public CachingFormDataRepository(IFormDataRepository formDataRepository)
		{
			all = new FuncCache<(Guid categoryId, int formId), List<FormData>>((key) => formDataRepository.LoadAllAsync(key.categoryId, key.formId));
			locked = new FuncCache<(Guid categoryId, int formId), List<FormData>>((key) => formDataRepository.LoadAllLockedAsync(key.categoryId, key.formId));
		}

		public Task<List<FormData>> LoadAllAsync(Guid categoryId, int formId) => all.GetValueAsync((categoryId, formId));

		public Task<List<FormData>> LoadAllLockedAsync(Guid categoryId, int formId) => locked.GetValueAsync((categoryId, formId));

		/// <summary>
		/// This wrapper does not serve the latest entry; every call throws NotSupportedException.
		/// </summary>
		public Task<FormData> LoadLatestAsync(Guid categoryId, int formId)
		{
			throw new NotSupportedException();
		}
	}
}
