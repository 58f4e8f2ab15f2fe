// Stand-in for the maker's shared framework (Ralrolio.Core): logger over log4net.
using System;
using log4net;
using Ralrolio.Core.Infraestructure.CrossCutting.Logging;

namespace Ralrolio.Core.Infraestructure.CrossCutting.Log4Net;

public class Log4NetLogger : ILogger
{
    private readonly ILog log;

    public Log4NetLogger(ILog log)
    {
        this.log = log;
    }

    public void Debug(string message) => log.Debug(message);

    public void Info(string message) => log.Info(message);

    public void Error(string message, Exception ex) => log.Error(message, ex);

    public void Fatal(string format, Exception ex, params object[] args) =>
        log.Fatal(args == null || args.Length == 0 ? format : string.Format(format, args), ex);
}
