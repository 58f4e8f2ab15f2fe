// Stand-in for the maker's shared framework (Ralrolio.Core): marker for types that work inside a data-context scope.
namespace Ralrolio.Core.Infraestructure.CrossCutting.Scope;

public interface IDbContextScoped
{
}
