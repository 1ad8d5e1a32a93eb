/*
 * Lists the server's databases and turns each result row into a FrameworkInfo model whose parent
 * is the server. In databases-only mode the query returns just names. Otherwise a cursor walks
 * every database with state 0. For each one, a dynamic batch calls that database's tSQLt.Info
 * function when the object exists and collects name, Version and ClrVersion into a table variable,
 * so only databases with tSQLt appear. Read must see the same mode that GetQuery used, because it
 * reads the version columns only when the flag is off.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Repository;

namespace DatabaseServices {
  internal class DatabaseListLoader : ServerReaderBase {
    /// <summary>
    /// Set once in the constructor; it switches both the SQL text and the columns that Read
    /// expects.
    /// </summary>
    private readonly bool databasesOnly;

    public DatabaseListLoader(bool databasesOnly)
        : base("TestDatabase") {
      this.databasesOnly = databasesOnly;
    }

    public bool IsDatabasesOnly() {
      return this.databasesOnly;
    }

    public override string GetQuery(string queryString) {
      if (IsDatabasesOnly()) {
        return "SELECT name FROM sys.databases d WHERE d.state = 0 ORDER BY name;";
      }

      // Doubling single quotes lets the database name sit inside the N'...' literals of the
      // dynamic batch, while QUOTENAME gives the bracketed form used as the object prefix. A
      // database whose batch fails is only PRINTed by the CATCH block, so one bad database does
      // not stop the scan of the rest.
      return
        @"DECLARE @result AS TABLE (
  name SYSNAME,
  version NVARCHAR(32),
  clrversion NVARCHAR(32)
);

DECLARE
  @cur_db CURSOR,
  @db SYSNAME,
  @forString SYSNAME,
  @quetedForString SYSNAME,
  @withBraces SYSNAME;

SET @cur_db = CURSOR FOR SELECT name FROM sys.databases d WHERE d.state = 0 ORDER BY name;
OPEN @cur_db;
FETCH NEXT FROM @cur_db INTO @db;
WHILE @@fetch_status = 0
BEGIN
  SET @forString = REPLACE(@db, '''', '''''');
  SET @withBraces = QUOTENAME(@db);
  SET @quetedForString = REPLACE(@withBraces, '''', '''''');
BEGIN TRY
  INSERT @result EXECUTE (
  'IF OBJECT_ID(N''' + @quetedForString + '.tSQLt.Info'') IS NOT NULL
         SELECT N''' + @forString + ''' as name, Version, ClrVersion FROM ' + @withBraces + '.tSQLt.Info();');
END TRY
BEGIN CATCH
  PRINT 'Error. Database ' + '[' + @db + '], Code ' + CAST(ERROR_NUMBER() AS VARCHAR) + ': ' + ERROR_MESSAGE()
END CATCH;
  FETCH NEXT FROM @cur_db INTO @db;
END;
CLOSE @cur_db;

SELECT * FROM @result;";
    }

    public override void Read(IDataReader reader) {
      var model = new FrameworkInfo(new ObjectModelName(GetNameConverter(), (IServerInformation)null), Location) {
        Name = reader.GetString(reader.GetOrdinal("name")),
        Parent = new DbObjectReference() { Name = string.Empty, ObjectType = DbObjectType.Server }
      };

      if (!this.IsDatabasesOnly()) {
        // GetString throws on a NULL column and new Version throws on text that is not a dotted
        // numeric version, so a row with such values stops Read.
        model.ClrVersion = new Version(reader.GetString(reader.GetOrdinal("clrversion")));
        model.TsqltVersion = new Version(reader.GetString(reader.GetOrdinal("version")));
      }

      model.Members.AddLoadUpType(DbObjectType.Schema);
      Context.AddModel(model);
    }
  }
}
