// Stand-in for the maker's shared framework (Ralrolio.Core): logger.
using System;

namespace Ralrolio.Core.Infraestructure.CrossCutting.Logging;

public interface ILogger
{
    void Debug(string message);

    void Info(string message);

    void Error(string message, Exception ex);

    void Fatal(string format, Exception ex, params object[] args);
}
