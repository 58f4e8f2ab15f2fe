// Stand-in for the maker's shared framework (Ralrolio.Core): the application's single Unity container.
using Unity;

namespace Ralrolio.Core.Infraestructure.CrossCutting.Unity;

public static class ContainerBootstrapper
{
    public static IUnityContainer Container { get; } = new UnityContainer();
}
