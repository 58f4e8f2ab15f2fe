// Stand-in for the maker's shared framework (Ralrolio.Core): repository access to entities.
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Ralrolio.Core.Domain;

public interface IRepositoryFactory
{
    IQueryable<T> GetAll<T>(params Expression<Func<T, object>>[] relations) where T : Entity;

    void Add<T>(T entity) where T : Entity;

    void Remove<T>(T entity) where T : Entity;
}
