/*
 * Reads, for every database already collected, its schemas, then its users, then its roles, with
 * three fetches per database, and turns each row into a model that hangs under that database.
 * BeforeFetch must run before each GetQuery/Read pair. Its first call sets ExecutionCount to three
 * times the database count, and every call advances run. The quotient of run by Parts picks the
 * database, and the remainder picks the query and the kind of model. Version checks choose among
 * the query texts for SQL Server 2000, 2005, 2012 and later, and Azure SQL Database.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// The container of the schema-scoped readers: for every database read it reads the schemas
  /// the schema objects hang under, then the users and the roles that own them.
  /// </summary>
  internal class DatabaseContainer : ServerObjectReader
  {
    /// <summary>
    /// Fetches per database: 0 schemas, 1 users, 2 roles. With two databases run goes from 0 to 5;
    /// run 4 is database 1 (4 / 3) and part 1 (4 % 3), the users.
    /// </summary>
    private const int Parts = 3;
    /// <summary>
    /// Starts below zero so that the first BeforeFetch both sets ExecutionCount and moves run to 0.
    /// </summary>
    private int run = -1;

    public DatabaseContainer()
      : base("DatabaseContainer")
    {
    }

    public override string Database
    {
      get { return this.DatabaseModel != null ? this.DatabaseModel.Name : null; }
    }

    private IDbObjectModel DatabaseModel
    {
      get
      {
        Devart.SytaTor.Repository.IDescribeModelCollection databases = this.Context.GetCollection(this, DbObjectType.Database);
        int index = this.run / Parts;
        // The bounds check yields null instead of throwing once run passes the last database.
        return index >= 0 && index < databases.Count ? databases[index] : null;
      }
    }

    protected override bool IsDatabaseScoped
    {
      get { return false; }
    }

    public override void BeforeFetch()
    {
      if (this.run < 0)
        this.ExecutionCount = this.Context.GetCollection(this, DbObjectType.Database).Count * Parts;
      this.run++;
    }

    public override string GetQuery(string database)
    {
      // The database argument is ignored; the current database comes from run.
      switch (this.run % Parts)
      {
        case 0:
          return this.IsServerVersion2005AndFurther() ? Queries.Schemas2005 : Queries.Schemas2000;
        case 1:
          if (this.IsAzureSqlDB())
            return Queries.UserAzure;
          return this.IsServerVersion2012AndFurther() ? Queries.User2012 : (this.IsServerVersion2005AndFurther() ? Queries.User2005 : Queries.User2000);
        default:
          return this.IsServerVersion2005AndFurther() ? Queries.Role2005 : Queries.Role2000;
      }
    }

    public override void Read(IDataReader reader)
    {
      string name = reader.GetString(reader.GetOrdinal("name"));
      DbObjectModel model;
      switch (this.run % Parts)
      {
        case 0:
          SqlSchemaModel schema = new SqlSchemaModel(this.CreateModelPath());
          schema.Name = name;
          schema.Owner = this.ReadReference(DbObjectType.User, DbObjectReferenceType.Default, reader, "principal_name");
          model = schema;
          break;
        case 1:
          SqlObjectModel user = new SqlObjectModel(this.CreateName(name), DbObjectType.User, this.CreateModelPath());
          CopyRow(user, reader);
          model = user;
          break;
        default:
          // False is the default, which makes the role a database role rather than an application
          // role.
          bool application = ReaderHelper.GetValueOrDefault<bool>(reader, "is_application", false);
          SqlObjectModel role = new SqlObjectModel(this.CreateName(name), application ? DbObjectType.ApplicationRole : DbObjectType.DatabaseRole, this.CreateModelPath());
          CopyRow(role, reader);
          model = role;
          break;
      }
      model.IsSystem = IsSystemName(name);
      model.Parent = new DbObjectReference { Name = this.Database, ObjectType = DbObjectType.Database, Location = this.CreateModelPath() };
      this.Context.AddModel(model);
    }

    /// <summary>
    /// The principals and schemas every database has (dbo, guest, sys, INFORMATION_SCHEMA,
    /// public and the fixed db_ roles).
    /// </summary>
    private static bool IsSystemName(string name)
    {
      switch (name)
      {
        case "dbo":
        case "guest":
        case "sys":
        case "INFORMATION_SCHEMA":
        case "public":
          return true;
        default:
          // Ordinal and case-sensitive, as the switch is: db_owner counts as system, while
          // DB_owner and Dbo do not.
          return name.StartsWith("db_", StringComparison.Ordinal);
      }
    }
  }
}
