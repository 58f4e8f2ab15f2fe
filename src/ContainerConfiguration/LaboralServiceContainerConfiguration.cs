/*
 * Registers the Laboral WCF service and its authentication provider in the shared Unity container
 * held by ContainerBootstrapper. Both use a transient lifetime, so every resolve builds a new
 * instance.
 */
using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Evolution.Laboral.WCF.Services.Implementation;
using Ralrolio.Evolution.Laboral.WCF.Services.Interface;
using Ralrolio.Evolution.Application.Services.Implementation;
using Ralrolio.Evolution.Application.Services.Interfaces;
using Unity;
using Unity.Lifetime;

namespace Ralrolio.Evolution.Laboral.WCF.ContainerConfiguration;

public class LaboralServiceContainerConfiguration : IContainerConfiguration
{
    /// <summary>
    /// Order is implemented explicitly, so it is visible only through IContainerConfiguration, not
    /// on the class itself.
    /// </summary>
    int IContainerConfiguration.Order => 4;

    public void Configure(bool useRemoteServices)
    {
        ContainerBootstrapper.Container.RegisterType<ILaboralService, LaboralService>(new TransientLifetimeManager());
        ContainerBootstrapper.Container.RegisterType<IRalrolioAuthenticationProvider, RalrolioAuthenticationProvider>(new TransientLifetimeManager());

    }
}
