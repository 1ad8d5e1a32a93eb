namespace GDzv
{
  using System;

  /// <summary>
  /// An error of the file cache of trace records.
  /// </summary>
  internal class Fske : Exception
  {
    public Fske(string message, Exception innerException)
      : base(message, innerException)
    {
    }
  }
}
