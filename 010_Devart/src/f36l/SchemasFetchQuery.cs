/*
 * Reads the database's schemas and attaches each to the root database model. BeforeFetch must run
 * before Read because it loads that database model, whose name and UID every schema uses. When
 * o366() is false the query reads names only from dbo.sysusers; otherwise it also returns the
 * owning principal, and only then does Read set an Owner reference.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace f36l
{
  internal class SchemasFetchQuery : U36I
  {
    private IDbObjectModel database;

    public SchemasFetchQuery()
      : base("Schemas")
    {
    }

    public override string GetQuery(string serverVersion)
    {
      if (!this.o366())
      {
        return "SELECT\r\n  name \r\nFROM dbo.sysusers\r\nWHERE status != 0\r\nORDER BY name";
      }
      // The comma join with the principal_id condition acts as an inner join, so only schemas
      // whose owner's trimmed type is in the listed set are returned.
      return "SELECT\r\n  s.name,\r\n  p.name AS principal_name\r\nFROM sys.schemas s, sys.database_principals p\r\nWHERE s.principal_id = p.principal_id AND RTRIM(p.type) IN ('S','U','R','A','E','X','K')\r\nORDER BY s.name";
    }

    public override void BeforeFetch()
    {
      base.BeforeFetch();
      this.database = this.Context.GetRootModel(DbObjectType.Database);
    }

    public override void Read(IDataReader reader)
    {
      SqlSchemaModel model = new SqlSchemaModel(this.F36T());
      int nameOrdinal = reader.GetOrdinal("name");
      string name = reader.GetString(nameOrdinal);
      ((DbObjectModel) model).Name = name;
      ((DbObjectModel) model).NameParts.Add("Database", this.database.Name);
      ((DbObjectModel) model).NameParts.Add("Name", ((DbObjectModel) model).Name);
      // The owner column exists only in the catalog query, so this branch must use the same o366()
      // test as GetQuery; reading principal_name after the sysusers query would fail.
      if (this.o366())
      {
        int ownerOrdinal = reader.GetOrdinal("principal_name");
        string ownerName = reader.GetString(ownerOrdinal);
        model.Owner = new DbObjectReference()
        {
          Name = ownerName,
          Location = this.F36T(),
          ObjectType = DbObjectType.User | DbObjectType.DatabaseRole | DbObjectType.ApplicationRole
        };
      }
      this.AttachToDatabase((IDbObjectModel) model);
    }

    /// <summary>
    /// Every schema gets the database UID as both root and parent, and a Database reference built
    /// from the database name.
    /// </summary>
    private void AttachToDatabase(IDbObjectModel model)
    {
      model.RootUID = model.ParentUID = this.database.UID;
      model.Parent = this.U36m(this.database.Name, DbObjectType.Database, DbObjectReferenceType.None);
      this.F36Q(model, null);
    }
  }
}
