/*
 * Keeps one process-wide ILogFactory in a settable static property. It starts with a factory whose
 * loggers write each line to standard error. Setting the property changes only what later
 * GetLogger calls return; console loggers handed out before keep writing to standard error.
 */
using System;

namespace LogInterface
{
  /// <summary>
  /// Holds the current log factory. The platform sets its own at start (the app sets an NLog one);
  /// loggers taken before that come from the default, which writes to standard error.
  /// </summary>
  public static class Logs
  {
    public static ILogFactory LogFactory { get; set; } = new ConsoleLogFactory();

    class ConsoleLogFactory : ILogFactory
    {
      public ILogger GetLogger<T>()
      {
        // The name is the type's short name, without its namespace.
        return new ConsoleLogger(typeof(T).Name);
      }
    }

    class ConsoleLogger : ILogger
    {
      readonly string _name;

      public ConsoleLogger(string name)
      {
        _name = name;
      }

      void Write(string level, Exception ex, string format, object[] args)
      {
        // With no args the format is written as it is, so braces in a plain message need no
        // escaping. With args, unbalanced braces make string.Format throw FormatException.
        var message = args == null || args.Length == 0 ? format : string.Format(format, args);
        // Example: Warn(ex, "retry {0}", 3) on a logger named Cache writes "WARN Cache: retry 3",
        // then a space and the exception's ToString text.
        Console.Error.WriteLine("{0} {1}: {2}{3}", level, _name, message, ex == null ? "" : " " + ex);
      }

      public void Debug(string format, params object[] args) { Write("DEBUG", null, format, args); }
      public void Debug(Exception ex, string format, params object[] args) { Write("DEBUG", ex, format, args); }
      public void Warn(string format, params object[] args) { Write("WARN", null, format, args); }
      public void Warn(Exception ex, string format, params object[] args) { Write("WARN", ex, format, args); }
      public void Error(string format, params object[] args) { Write("ERROR", null, format, args); }
      public void Error(Exception ex, string format, params object[] args) { Write("ERROR", ex, format, args); }
      public void Fatal(string format, params object[] args) { Write("FATAL", null, format, args); }
      public void Fatal(Exception ex, string format, params object[] args) { Write("FATAL", ex, format, args); }
    }
  }
}
