using Ralrolio.Core.Domain;
using Ralrolio.Core.Infraestructure.Adapter.AutoMapper;
using Ralrolio.Core.Infraestructure.CrossCutting.Dependency;
using Ralrolio.Core.Infraestructure.CrossCutting.Initialization;
using Ralrolio.Core.Infraestructure.CrossCutting.Unity;
using Ralrolio.Evolution.Application;
using Unity;
using Unity.Lifetime;

namespace Ralrolio.Evolution.CrossCutting.Unity;

/// <summary>
/// Registers what every module shares: the repositories, the type adapter over the AutoMapper
/// profiles of the loaded assemblies, and the application initializer.
/// </summary>
public class RalrolioContainerConfiguration : IContainerConfiguration
{
    public int Order => 1;

    public void Configure(bool useRemoteServices)
    {
        var container = ContainerBootstrapper.Container;
        container.RegisterType<IRepositoryFactory, InMemoryRepositoryFactory>(new TransientLifetimeManager());
        container.RegisterType<IRepositoryFactoryWithTypeId<string>, InMemoryRepositoryFactory>(new TransientLifetimeManager());
        container.RegisterType<IApplicationInitializer, ApplicationInitializer>(new ContainerControlledLifetimeManager());
        TypeAdapterFactory.SetCurrent(new AutomapperTypeAdapterFactory());
    }
}
