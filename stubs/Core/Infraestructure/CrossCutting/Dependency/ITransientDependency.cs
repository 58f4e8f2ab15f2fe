// Stand-in for the maker's shared framework (Ralrolio.Core): marker for types resolved with a transient lifetime.
namespace Ralrolio.Core.Infraestructure.CrossCutting.Dependency;

public interface ITransientDependency
{
}
