/*
 * Reads schemas and links each one directly to the database root model, which BeforeFetch fetches
 * and Read needs. When M5() is true, the schemas come from sys.schemas together with their owning
 * principal. Otherwise only names come from dbo.sysusers rows whose status is not 0.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace vA
{
  internal class SchemaReader : xi
  {
    /// <summary>
    /// Set in BeforeFetch and used by both Read and AttachToDatabase.
    /// </summary>
    private IDbObjectModel database;

    public SchemaReader()
      : base("Schemas")
    {
    }

    public override string GetQuery(string schemaFilter)
    {
      // The catalog query uses an inner join, so a schema is kept only when its owner is a
      // principal of type S, U, R, A, E, X or K.
      if (!this.M5())
        return
            @"SELECT
  name 
FROM dbo.sysusers WITH(NOLOCK)
WHERE status != 0
ORDER BY name";
      else
        return
            @"SELECT
  s.name,
  p.name AS principal_name
FROM sys.schemas s WITH(NOLOCK), sys.database_principals p WITH(NOLOCK)
WHERE s.principal_id = p.principal_id AND RTRIM(p.type) IN ('S','U','R','A','E','X','K')
ORDER BY s.name";
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      this.database = this.Context.GetRootModel(Devart.SytaTor.DbObjectType.Database);
    }

    public override void Read(IDataReader reader)
    {
      SqlSchemaModel sqlSchemaModel = new SqlSchemaModel(this.V9());
      sqlSchemaModel.Name =      reader.GetString(reader.GetOrdinal("name"));
      sqlSchemaModel.ModelName.Parts.Add("database", this.database.Name);
      sqlSchemaModel.ModelName.Parts.Add("name", sqlSchemaModel.Name);
      // An owner is set only on this branch, because the dbo query has no principal_name column.
      if (this.M5())
      {
        sqlSchemaModel.Owner = new DbObjectReference()
        {
          Name = reader.GetString(reader.GetOrdinal("principal_name")),
          Location = this.V9(),
          Type = Devart.SytaTor.DbObjectType.User | Devart.SytaTor.DbObjectType.DatabaseRole | Devart.SytaTor.DbObjectType.ApplicationRole
        };
      }
      this.AttachToDatabase(sqlSchemaModel);
    }

    private void AttachToDatabase(IDbObjectModel model)
    {
      // For a schema the database is both the root and the direct parent.
      model.RootUID = model.ParentUID = this.database.UID;
      model.Parent = Dj(this.database.Name, Devart.SytaTor.DbObjectType.Database, null);
      this.bb(model, null);
    }
  }
}
