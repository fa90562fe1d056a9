/*
 * Looks up forms by name through a FuncCache over the wrapped repository, comparing names
 * case-insensitively, so "Intake" and "intake" share one entry.
 */
using System;
using System.Threading.Tasks;
using SyroVia.Common;
using SyroVia.Data.Models;

namespace SyroVia.Data.Repositories
{
	internal class CachingFormRepository : IFormRepository
	{
		FuncCache<string, Form> cache;

		public CachingFormRepository(IFormRepository formRepository)
		{
			cache = new FuncCache<string, Form>((formName) => formRepository.LoadByNameOrNullAsync(formName), System.StringComparer.OrdinalIgnoreCase);
		}

		public Task<Form> LoadByNameOrNullAsync(string formName) => cache.GetValueAsync(formName);
	}
}
