using System;
using Devart.SytaTor;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Base of the readers of what belongs to objects of one kind read before (the parameters and
  /// bodies of procedures): GetModel finds the owner among the models read.
  /// </summary>
  internal abstract class SqlDependentModelReader : SqlModelReader
  {
    protected SqlDependentModelReader(DbObjectType ownerType, string name)
      : base(name)
    {
      this.OwnerType = ownerType;
    }

    /// <summary>
    /// The kind of the objects the rows belong to.
    /// </summary>
    protected DbObjectType OwnerType { get; private set; }

    /// <summary>
    /// The owner with the name in the schema; null when it was not read.
    /// </summary>
    protected IDbObjectModel GetModel(string name, string schema)
    {
      return this.FindModel(this.OwnerType, schema, name);
    }
  }
}
