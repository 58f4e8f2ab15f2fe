// Stand-in for the maker's shared framework (Ralrolio.Core): application start-up initializer.
namespace Ralrolio.Core.Infraestructure.CrossCutting.Initialization;

public interface IApplicationInitializer
{
    void InitializeApplication(bool useRemoteServices);
}
