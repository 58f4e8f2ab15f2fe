// Stand-in for the maker's shared framework (Ralrolio.Core): marker for resource providers.
namespace Ralrolio.Core.Infraestructure.Utils.ResourceProviders;

public interface IResourceProvider
{
}
