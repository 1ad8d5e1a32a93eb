/*
 * Base class for queries whose objects belong to a schema. BeforeFetch loads the schema collection
 * once, and derived Read methods call AddToSchema for each object they build. AddToSchema looks up
 * the schema by name, fills the name parts, links the model to the schema and registers it.
 */
using Devart.SytaTor;
using Devart.SytaTor.Repository;

namespace f36l
{
  internal abstract class SchemaObjectFetchQuery : U36I
  {
    /// <summary>
    /// Both fields are filled or advanced only here; schemaIndex is carried by ref from one
    /// AddToSchema call to the next for the whole fetch.
    /// </summary>
    private IDescribeModelCollection schemas;
    private int schemaIndex;

    public SchemaObjectFetchQuery(string name)
      : base(name)
    {
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      this.schemas = this.Context.GetCollection((IServerReader) this, DbObjectType.Schema);
    }

    /// <summary>
    /// If the schema name matches no loaded schema, the model is neither linked nor registered and
    /// no error is raised; callers must set model.Name beforehand because it is copied into the
    /// name parts.
    /// </summary>
    protected void AddToSchema(IDbObjectModel model, string schemaName, DbObjectType objectType = null)
    {
      IDbObjectModel schema = e364.F369(this.schemas, schemaName, ref this.schemaIndex);
      if (schema != null)
      {
        model.NameParts.Add("Schema", schemaName);
        model.NameParts.Add("Name", model.Name);
        model.RootUID = model.ParentUID = schema.UID;
        model.Parent = this.U36m(schema.Name, DbObjectType.Schema, DbObjectReferenceType.None);
        this.F36Q(model, objectType);
      }
    }
  }
}
