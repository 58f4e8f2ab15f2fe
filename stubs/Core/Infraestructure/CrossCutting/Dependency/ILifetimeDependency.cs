// Stand-in for the maker's shared framework (Ralrolio.Core): marker for types with a managed lifetime.
namespace Ralrolio.Core.Infraestructure.CrossCutting.Dependency;

public interface ILifetimeDependency
{
}
