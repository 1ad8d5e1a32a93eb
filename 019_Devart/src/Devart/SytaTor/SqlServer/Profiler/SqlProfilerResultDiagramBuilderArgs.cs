using System;
using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
  /// <summary>
  /// Contains event arguments for the event that indicates a new diagram data has been built.
  /// </summary>
  internal class SqlProfilerResultDiagramBuilderArgs : EventArgs
  {
    /// <summary>
    /// Initializes a new class instance with the specified diagram.
    /// </summary>
    /// <param name="model">New builded data.</param>
    public SqlProfilerResultDiagramBuilderArgs(IModel model)
    {
      // The model is stored as given; a null model is not rejected here, so handlers must allow
      // for it.
      Model = model;
    }

    /// <summary>
    /// Gets a builded diagram model.
    /// </summary>
    public IModel Model { get; private set; }
  }
}
