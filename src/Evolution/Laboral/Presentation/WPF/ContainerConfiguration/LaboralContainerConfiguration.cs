using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Evolution.Laboral.Application.Services.Implementation.Empresas;
using Ralrolio.Evolution.Laboral.Application.Services.Interfaces.Empresas;
using Unity;
using Unity.Lifetime;

namespace Ralrolio.Evolution.Laboral.Presentation.WPF.ContainerConfiguration;

/// <summary>
/// Registers the application services of the labour module.
/// </summary>
public class LaboralContainerConfiguration : IContainerConfiguration
{
    public int Order => 2;

    public void Configure(bool useRemoteServices)
    {
        var container = ContainerBootstrapper.Container;
        container.RegisterType<IConvenioService, ConvenioService>(new TransientLifetimeManager());
    }
}
