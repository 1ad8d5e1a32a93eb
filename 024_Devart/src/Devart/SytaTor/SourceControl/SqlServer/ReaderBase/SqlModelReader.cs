using System;
using Devart.SytaTor;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Base of the readers that build a model per row and give it its Parent themselves.
  /// </summary>
  internal abstract class SqlModelReader : ServerObjectReader
  {
    protected SqlModelReader(string name)
      : base(name)
    {
    }
  }
}
