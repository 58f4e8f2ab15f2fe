// Stand-in for the maker's shared framework (Ralrolio.Core): logger factory.
namespace Ralrolio.Core.Infraestructure.CrossCutting.Logging;

public interface ILoggerFactory
{
    ILogger Create(string name);
}
