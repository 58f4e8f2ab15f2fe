// Stand-in for the maker's shared framework (Ralrolio.Core): logger factory over log4net.
using log4net.Config;
using Ralrolio.Core.Infraestructure.CrossCutting.Logging;

namespace Ralrolio.Core.Infraestructure.CrossCutting.Log4Net;

public class LoggerFactory : ILoggerFactory
{
    private static readonly object sync = new object();
    private static bool configured;

    public LoggerFactory()
    {
        lock (sync)
        {
            if (!configured)
            {
                // Reads the log4net section of the application configuration file (Web.config).
                XmlConfigurator.Configure();
                configured = true;
            }
        }
    }

    public ILogger Create(string name)
    {
        return new Log4NetLogger(log4net.LogManager.GetLogger(typeof(LoggerFactory).Assembly, name));
    }
}
