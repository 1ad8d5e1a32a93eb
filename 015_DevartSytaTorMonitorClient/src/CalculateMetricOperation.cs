namespace Devart.SytaTor.Monitor.Client
{
  /// <summary>
  /// Sets the specified code operators.
  /// </summary>
  public enum CalculateMetricOperation
  {
    /// <summary>
    /// Addition operation type.
    /// </summary>
    Addition = 0,
    /// <summary>
    /// Subtraction operation type.
    /// </summary>
    Subtraction = 1,
    /// <summary>
    /// Multiplication operation type.
    /// </summary>
    Multiplication = 2,
    /// <summary>
    /// Division operation type.
    /// </summary>
    Division = 3,
    /// <summary>
    /// Addition operation type.
    /// </summary>
    Plus = Addition,
    /// <summary>
    /// Subtraction operation type.
    /// </summary>
    Minus = Subtraction,
    /// <summary>
    /// Division operation type.
    /// </summary>
    Div = Division,
  }
}
