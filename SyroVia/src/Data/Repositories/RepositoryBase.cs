/*
 * Supplies repository base classes: an empty non-generic base and a generic one whose insert and
 * update forward the model straight to the shared connection.
 */
namespace SyroVia.Data.Repositories
{
    using System.Threading.Tasks;

    using Models;

    public abstract class RepositoryBase { }

    internal abstract class RepositoryBase<TModel> : IRepository<TModel>
        where TModel : EntityBase
    {
        protected RepositoryBase() { }

        public Task<int> InsertAsync(TModel model) =>
            Database.GetConnection().InsertAsync(model);

        public Task<int> UpdateAsync(TModel model) =>
            Database.GetConnection().UpdateAsync(model);
    }
}
