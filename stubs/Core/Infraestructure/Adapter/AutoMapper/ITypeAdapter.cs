// Stand-in for the maker's shared framework (Ralrolio.Core): object-to-object type adapter.
namespace Ralrolio.Core.Infraestructure.Adapter.AutoMapper;

public interface ITypeAdapter
{
    TTarget Adapt<TTarget>(object source);
}
