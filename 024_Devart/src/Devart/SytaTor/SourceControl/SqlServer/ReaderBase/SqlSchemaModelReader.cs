using System;
using Devart.SytaTor;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Base of the readers of schema objects: a model is added under the schema named by its
  /// row (AddModel(model, schema, ownerType)).
  /// </summary>
  internal abstract class SqlSchemaModelReader : SqlModelReader
  {
    protected SqlSchemaModelReader(string name)
      : base(name)
    {
    }
  }
}
