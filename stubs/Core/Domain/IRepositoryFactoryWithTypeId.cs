// Stand-in for the maker's shared framework (Ralrolio.Core): repository for entities keyed by another identifier type.
namespace Ralrolio.Core.Domain;

public interface IRepositoryFactoryWithTypeId<TId>
{
}
