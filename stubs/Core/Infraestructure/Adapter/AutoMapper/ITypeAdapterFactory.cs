// Stand-in for the maker's shared framework (Ralrolio.Core): type adapter factory.
namespace Ralrolio.Core.Infraestructure.Adapter.AutoMapper;

public interface ITypeAdapterFactory
{
    ITypeAdapter Create();
}
