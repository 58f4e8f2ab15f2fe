// Stand-in for the maker's shared framework (Ralrolio.Core): a module's container registrations.
namespace Ralrolio.Core.Infraestructure.CrossCutting.Dependency;

public interface IContainerConfiguration
{
    int Order { get; }

    void Configure(bool useRemoteServices);
}
