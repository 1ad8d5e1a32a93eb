namespace GDzv
{
  using System;

  /// <summary>
  /// An error of the file cache of trace records.
  /// </summary>
  internal class EventFileCacheException : Exception
  {
    public EventFileCacheException(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
