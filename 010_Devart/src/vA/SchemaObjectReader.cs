/*
 * Base class for readers of objects that live inside a schema. BeforeFetch calls the base first
 * and then loads the schema collection. Subclasses call AttachToSchema from Read to find the
 * schema by name and link the model to it.
 */
using Devart.SytaTor;
using Devart.SytaTor.Repository;

namespace vA
{
  internal abstract class SchemaObjectReader : xi
  {
    private IDescribeModelCollection schemas;
    private int schemaIndex;

    public SchemaObjectReader(string title) : base(title)
    {
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      this.schemas = this.Context.GetCollection((IServerReader)this, Devart.SytaTor.DbObjectType.Schema);
    }

    protected void AttachToSchema(IDbObjectModel model, string schemaName, DbObjectType parentType = null)
    {
      IDbObjectModel dbObjectModel = yV.cK(this.schemas, schemaName, ref this.schemaIndex);
      // When the schema name is not found, the model stays unattached and bb is never called. The
      // caller has to set Name first.
      if (dbObjectModel == null)
        return;
      model.ModelName.Parts.Add("schema", schemaName);
      model.ModelName.Parts.Add("name", model.Name);
      model.RootUID = model.ParentUID = dbObjectModel.UID;
      model.Parent = Dj(dbObjectModel.Name, Devart.SytaTor.DbObjectType.Schema, null);
      this.bb(model, parentType);
    }
  }
}
