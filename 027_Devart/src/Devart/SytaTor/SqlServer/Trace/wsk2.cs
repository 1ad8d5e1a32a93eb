using GDzv;
using System.Data.SqlTypes;

namespace Devart.SytaTor.SqlServer.Trace
{
  /// <summary>
  /// Enumerates errors of a profiling session.
  /// </summary>
  public enum SessionErrorType
  {
    /// <summary>
    /// Specified session does not exist.
    /// </summary>
    NotExists,
    /// <summary>
    /// Specified session isn't active.
    /// </summary>
    NotRunning,
    /// <summary>
    /// Specified session does not exist or isn't active.
    /// </summary>
    NotExistsOrStopped,
    /// <summary>
    /// Unknown error.
    /// </summary>
    Unknown
  }
  /// <summary>
  /// String values that classify how an extended event column is used.
  /// </summary>
  internal static class XEventColumnUsageMethods
  {
    public const string Readonly = "readonly";
    public const string Customizable = "customizable";
    public const string Data = "data";
  }
}
