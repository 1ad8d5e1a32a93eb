using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// A reader that turns each row of its catalogue query into a model of its kind holding the
  /// row: the name comes from NameField; the model belongs to the object named by
  /// ParentSchemaField/ParentField (a column to its table), else to the schema named by
  /// SchemaField, else to the database being read. A row without a name is skipped.
  /// </summary>
  internal abstract class CatalogObjectReader : ServerObjectReader
  {
    protected CatalogObjectReader(string name, DbObjectType objectType)
      : base(name)
    {
      this.ObjectType = objectType;
      this.NameField = "name";
    }

    /// <summary>
    /// The kind of the models read.
    /// </summary>
    public DbObjectType ObjectType { get; protected set; }

    protected string NameField { get; set; }

    protected string SchemaField { get; set; }

    /// <summary>
    /// The kind of the object the models belong to; null for a schema or database member.
    /// </summary>
    protected DbObjectType ParentType { get; set; }

    protected string ParentField { get; set; }

    /// <summary>
    /// The kind of the object that holds the parent (a table holding an index); null when the
    /// parent is a schema object itself.
    /// </summary>
    protected DbObjectType OwnerType { get; set; }

    protected string OwnerField { get; set; }

    public override void Read(IDataReader reader)
    {
      string name = ReaderHelper.GetValueOrDefault<string>(reader, this.NameField, null);
      if (string.IsNullOrEmpty(name))
        return;
      SqlObjectModel model = new SqlObjectModel(this.CreateName(name), this.ObjectType, this.CreateModelPath());
      CopyRow(model, reader);
      string schema = this.SchemaField != null ? ReaderHelper.GetValueOrDefault<string>(reader, this.SchemaField, null) : null;
      string parent = this.ParentField != null ? ReaderHelper.GetValueOrDefault<string>(reader, this.ParentField, null) : null;
      string owner = this.OwnerField != null ? ReaderHelper.GetValueOrDefault<string>(reader, this.OwnerField, null) : null;
      if (this.ParentType != null && parent != null && this.OwnerType != null && owner != null)
        model.Parent = this.CreateParentReference(schema, owner, parent, this.OwnerType, this.ParentType);
      else if (this.ParentType != null && parent != null)
        model.Parent = schema != null ? this.CreateObjectReference(schema, parent, this.ParentType) : this.CreateReference(parent, this.ParentType);
      else if (schema != null)
        model.Parent = this.CreateReference(schema, DbObjectType.Schema);
      this.Complete(model, reader);
      this.AddModel(model);
    }

    /// <summary>
    /// Sets what the reader reads beyond the row (references, flags) before the model is added.
    /// </summary>
    protected virtual void Complete(SqlObjectModel model, IDataReader reader)
    {
    }
  }
}
