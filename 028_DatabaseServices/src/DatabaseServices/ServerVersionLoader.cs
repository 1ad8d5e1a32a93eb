/*
 * Reads tSQLt version information for database models, one database per execution. On the first
 * BeforeFetch it moves every Database model out of the context's model list into a private queue
 * and sets ExecutionCount to how many there are. Database reports the head of that queue, and the
 * query itself uses DB_NAME(), so it expects to run inside that database. Read updates the head
 * model's versions and puts it back into the context list, and AfterFetch drops the head so the
 * next execution targets the following database. Databases without tSQLt return no row and so are
 * not put back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Data.Interfaces;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Repository.Describe;

namespace DatabaseServices {
  internal class ServerVersionLoader : ServerReaderBase {
    /// <summary>
    /// Null until the first BeforeFetch; after that, a queue whose first element is the current
    /// database.
    /// </summary>
    private IList<IDbObjectModel> _databases;
    private int executionCount;

    public ServerVersionLoader() : base("TestVersion") {
    }

    /// <summary>
    /// Returns null before BeforeFetch fills the queue. First() throws if the queue is empty, as
    /// when the context held no Database models.
    /// </summary>
    public override string Database {
      get {
        var databases = _databases;
        return databases == null ? null : databases.First().Name;
      }
    }

    public override int ExecutionCount {
      get { return executionCount; }
      set { executionCount = value; }
    }

    #region ServerReader Members

    private IList<IDbObjectModel> Models {
      get { return ((ServerReaderContext)this.Context).Models; }
    }

    public override void BeforeFetch() {
      if (_databases != null) {
        return;
      }

      // The null check above makes this run once per loader, so later executions keep the
      // shrinking queue instead of collecting again. ToList materializes the matches before they
      // are removed from Models.
      _databases = Models.Where(m => m.Type == DbObjectType.Database).ToList();
      Models.Remove(m => m.Type == DbObjectType.Database);
      ExecutionCount = _databases != null ? _databases.Count : 0;
    }

    public override void AfterFetch() {
      // With a count of 1 or less the head stays in place, so the last database remains the
      // Database value.
      if (ExecutionCount <= 1) {
        return;
      }

      var firstPair = _databases.First();
      _databases.Remove(firstPair);
    }

    public override string GetQuery(string queryString) {
      return @"
DECLARE @result AS TABLE (
      NAME SYSNAME
    , VERSION NVARCHAR(32)
    , CLRVERSION NVARCHAR(32)
);

BEGIN
  DECLARE @db SYSNAME = DB_NAME();
  DECLARE @forString SYSNAME = REPLACE(@db, '''', '''''');
  DECLARE @withBraces SYSNAME = QUOTENAME(@db);
  DECLARE @quetedForString SYSNAME = REPLACE(@withBraces, '''', '''''');

BEGIN TRY
  INSERT @result EXECUTE (
  'IF OBJECT_ID(N''' + @quetedForString + '.tSQLt.Info'') IS NOT NULL
         SELECT N''' + @forString + ''' as name, Version, ClrVersion FROM ' + @withBraces + '.tSQLt.Info();');
END TRY
BEGIN CATCH
  PRINT 'Error. Database ' + '[' + @db + '], Code ' + CAST(ERROR_NUMBER() AS VARCHAR) + ': ' + ERROR_MESSAGE()
END CATCH;
END;

SELECT *
FROM @result;";
    }

    /// <summary>
    /// The cast requires every queued Database model to be a FrameworkInfo.
    /// </summary>
    public override void Read(IDataReader reader) {
      var model = (FrameworkInfo)_databases.First();
      model.ClrVersion = new Version(reader.GetString(reader.GetOrdinal("clrversion")));
      model.TsqltVersion = new Version(reader.GetString(reader.GetOrdinal("version")));

      Models.Add(model);
    }

    #endregion
  }
}
