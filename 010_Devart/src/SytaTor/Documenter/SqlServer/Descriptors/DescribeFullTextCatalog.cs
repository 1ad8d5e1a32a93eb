/*
 * Reads full-text catalogs into SqlFullTextCatalogModel objects, one per row. The query depends on
 * the server version, and Read must read only the columns that query returns.
 */
using System.Data;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace SytaTor.Documenter.SqlServer.Descriptors
{
  class DescribeFullTextCatalog : DescribeObjectDescriptor
  {
    public DescribeFullTextCatalog() : base("Fulltext Catalogs")
    {
    }

    public override string GetQuery(string schemaName)
    {
      if (Is2008AndHigher())
        return
          @"SELECT
  fc.[name],
  fc.is_accent_sensitivity_on AS accent_sensitivity,
  fc.[path],
  fc.is_default,
  p.name as owner,
  ds.[name] AS filegroup
FROM sys.fulltext_catalogs fc
LEFT JOIN sys.data_spaces ds ON fc.data_space_id = ds.data_space_id
LEFT JOIN sys.database_principals p ON fc.principal_id = p.principal_id
ORDER BY fc.[name]";
      // Older servers expose only name and path, so Read touches the other columns only on 2008
      // and later.
      return
        @"SELECT
  [name],
  [path]
FROM sysfulltextcatalogs AS fc
ORDER BY fc.[name]";
    }

    public override void Read(IDataReader reader)
    {
      var e = new SqlFullTextCatalogModel(new ObjectModelName(Context.NameConverter, null),
        GetObjectContainer());
      // The base Read handles the shared object columns before the path and the newer properties
      // are set.
      Read(e, reader);
      e.InPath = reader.GetString(reader.GetOrdinal("path"));

      if (Is2008AndHigher())
      {
        e.AccentSensitivity = reader.GetBoolean(reader.GetOrdinal("accent_sensitivity"));
        e.IsDefault = reader.GetBoolean(reader.GetOrdinal("is_default"));
        // The filegroup comes through a LEFT JOIN and may be NULL, which is stored as null instead
        // of being read as a string.
        e.FileGroup = reader.IsDBNull(reader.GetOrdinal("filegroup")) ? null : reader.GetString(reader.GetOrdinal("filegroup"));
      }
    }
  }
}
