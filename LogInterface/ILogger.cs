using System;

namespace LogInterface
{
  /// <summary>
  /// The logging surface the portable libraries and the app write to; a factory behind
  /// <see cref="Logs.LogFactory"/> decides where the lines go.
  /// </summary>
  public interface ILogger
  {
    void Debug(string format, params object[] args);
    void Debug(Exception ex, string format, params object[] args);
    void Warn(string format, params object[] args);
    void Warn(Exception ex, string format, params object[] args);
    void Error(string format, params object[] args);
    void Error(Exception ex, string format, params object[] args);
    void Fatal(string format, params object[] args);
    void Fatal(Exception ex, string format, params object[] args);
  }

  public interface ILogFactory
  {
    ILogger GetLogger<T>();
  }
}
