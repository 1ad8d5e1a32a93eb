/*
 * Builds one database model per row of the server's database list, with its creation date,
 * compatibility level, collation and owning login, and files it under the server model. The query
 * text is chosen by server kind and version, with Azure tested first, and every choice passes
 * through ApplyConditions.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Devart.SytaTor.SourceControl.SqlServer
{
  /// <summary>
  /// Reads the databases of the server; the readers attached under it run once per database
  /// read.
  /// </summary>
  internal class DatabasesReader : ServerObjectReader
  {
    public DatabasesReader()
      : base("Databases")
    {
    }

    public override string GetQuery(string database)
    {
      if (this.IsAzureSqlDB())
        return this.ApplyConditions(Queries.DatabasesAzure);
      if (this.IsServerVersion2012AndFurther())
        return this.ApplyConditions(Queries.Databases2012);
      // Is2008 is tested only after the 2012 check, so it sees only older servers; 2005 and 2000
      // share the last line.
      if (this.Is2008())
        return this.ApplyConditions(Queries.Databases2008);
      return this.ApplyConditions(this.IsServerVersion2005AndFurther() ? Queries.Databases2005 : Queries.Databases2000);
    }

    public override void Read(IDataReader reader)
    {
      SqlDatabaseModel model = new SqlDatabaseModel(this.CreateName(reader.GetString(reader.GetOrdinal("name"))), this.CreateModelPath());
      // Absent values fall back to the defaults given: DateTime.MinValue, 0 and null.
      model.CreateDate = ReaderHelper.GetValueOrDefault<DateTime>(reader, "create_date", DateTime.MinValue);
      model.CompatibilityLevel = ReaderHelper.GetValueOrDefault<int>(reader, "compatibility_level", 0);
      model.Collation = ReaderHelper.GetValueOrDefault<string>(reader, "collation_name", null);
      model.Owner = this.ReadReference(DbObjectType.Login, DbObjectReferenceType.Default, reader, "principal_name");
      // Databases hang under the server.
      model.Parent = new DbObjectReference { Name = this.Context.Parent.Name, ObjectType = DbObjectType.Server, Location = this.CreateModelPath() };
      this.Context.AddModel(model);
    }
  }
}
