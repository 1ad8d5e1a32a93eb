/*
 * Lists full-text stoplists and their owners as SqlFullTextStoplistModel objects, one per row, and
 * the base Read fills each one.
 */
using System;
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace SytaTor.Documenter.SqlServer.Descriptors
{
  class DescribeFullTextStoplist : DescribeObjectDescriptor
  {
    public DescribeFullTextStoplist() : base("Fulltext Stoplists")
    {
    }

    public override string GetQuery(string schemaName)
    {
      if (Is2008AndHigher())
        return
          @"SELECT
  sl.name,
  principals.name AS owner
FROM sys.fulltext_stoplists AS sl
INNER JOIN sys.database_principals AS principals ON principals.principal_id = sl.principal_id
ORDER BY sl.name";
      // Servers before 2008 get no query here.
      throw new NotSupportedException();
    }

    public override void Read(IDataReader reader)
    {
      var e = new SqlFullTextStoplistModel(new ObjectModelName(Context.NameConverter, null),
        GetObjectContainer());
      base.Read(e, reader);
    }
  }
}
