// Stand-in for the maker's shared framework (Ralrolio.Core): access to the current logger factory.
using System;

namespace Ralrolio.Core.Infraestructure.CrossCutting.Logging;

public static class LoggerManager
{
    private static ILoggerFactory current;

    public static void SetCurrent(ILoggerFactory factory)
    {
        current = factory;
    }

    public static ILogger GetLogger<T>()
    {
        string name = typeof(T).FullName;
        ILoggerFactory factory = current;
        return factory != null ? factory.Create(name) : new ConsoleErrorLogger(name);
    }

    // Used until SetCurrent installs a factory.
    private sealed class ConsoleErrorLogger : ILogger
    {
        private readonly string name;

        public ConsoleErrorLogger(string name)
        {
            this.name = name;
        }

        public void Debug(string message) => Write("DEBUG", message, null);

        public void Info(string message) => Write("INFO", message, null);

        public void Error(string message, Exception ex) => Write("ERROR", message, ex);

        public void Fatal(string format, Exception ex, params object[] args) =>
            Write("FATAL", args == null || args.Length == 0 ? format : string.Format(format, args), ex);

        private void Write(string level, string message, Exception ex)
        {
            Console.Error.WriteLine($"{DateTime.Now:O} {level} {name} - {message}");
            if (ex != null)
                Console.Error.WriteLine(ex);
        }
    }
}
