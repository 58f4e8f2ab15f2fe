// Stand-in for the maker's shared framework (Ralrolio.Core): in-memory repository shared by every instance.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace Ralrolio.Core.Domain;

public class InMemoryRepositoryFactory : IRepositoryFactory, IRepositoryFactoryWithTypeId<string>
{
    private static readonly List<Entity> store = new List<Entity>();
    private static readonly object sync = new object();

    // Relations are ignored: navigations are plain object references.
    public IQueryable<T> GetAll<T>(params Expression<Func<T, object>>[] relations) where T : Entity
    {
        lock (sync)
        {
            return store.OfType<T>().ToList().AsQueryable();
        }
    }

    public void Add<T>(T entity) where T : Entity
    {
        if (entity == null)
            throw new ArgumentNullException(nameof(entity));

        lock (sync)
        {
            if (store.Any(x => ReferenceEquals(x, entity)))
                return;

            if (entity.Id <= 0)
            {
                Type type = entity.GetType();
                entity.Id = store.Where(x => x.GetType() == type).Select(x => x.Id).DefaultIfEmpty(0).Max() + 1;
            }

            store.Add(entity);
        }
    }

    public void Remove<T>(T entity) where T : Entity
    {
        if (entity == null)
            return;

        lock (sync)
        {
            store.RemoveAll(x => ReferenceEquals(x, entity));
        }
    }
}
