/*
 * Supplies LogInterface loggers backed by NLog. The constructor adds a console rule only when no
 * NLog configuration is loaded. GetLogger wraps the NLog logger for a type's full name in a class
 * that forwards each call at the same level.
 */
using System;
using LogInterface;
using NLog;
using NLog.Config;
using NLog.Targets;

namespace LogAndroid
{
    /// <summary>
    /// The app's log factory: loggers over NLog. Without an NLog configuration, lines from Debug
    /// up go to the error stream, which the platform shows in its log.
    /// </summary>
    public class NLogFactory : ILogFactory
    {
        public NLogFactory()
        {
            // A configuration that is already loaded is left as it is and decides the targets. The
            // fallback rule sends Debug through Fatal to the error stream.
            if (LogManager.Configuration == null)
            {
                var config = new LoggingConfiguration();
                config.AddRule(NLog.LogLevel.Debug, NLog.LogLevel.Fatal, new ConsoleTarget("console") { StdErr = true });
                LogManager.Configuration = config;
            }
        }

        public LogInterface.ILogger GetLogger<T>()
        {
            // Each call builds a new wrapper. The name is the type's full name with its namespace,
            // unlike the console default in Logs, which uses only the short name.
            return new NLogLogger(LogManager.GetLogger(typeof(T).FullName));
        }

        class NLogLogger : LogInterface.ILogger
        {
            readonly Logger _logger;

            public NLogLogger(Logger logger)
            {
                _logger = logger;
            }

            /// <summary>
            /// The format and args are passed to NLog unchanged, so NLog does the formatting, not
            /// string.Format.
            /// </summary>
            public void Debug(string format, params object[] args) { _logger.Debug(format, args); }
            public void Debug(Exception ex, string format, params object[] args) { _logger.Debug(ex, format, args); }
            public void Warn(string format, params object[] args) { _logger.Warn(format, args); }
            public void Warn(Exception ex, string format, params object[] args) { _logger.Warn(ex, format, args); }
            public void Error(string format, params object[] args) { _logger.Error(format, args); }
            public void Error(Exception ex, string format, params object[] args) { _logger.Error(ex, format, args); }
            public void Fatal(string format, params object[] args) { _logger.Fatal(format, args); }
            public void Fatal(Exception ex, string format, params object[] args) { _logger.Fatal(ex, format, args); }
        }
    }
}
