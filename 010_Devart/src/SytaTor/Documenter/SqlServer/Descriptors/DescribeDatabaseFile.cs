/*
 * Builds one SqlDbFileModel per database file from SQL Server catalog views. GetQuery picks a
 * query by server version and offers none for Azure Synapse. Read maps each row: it turns page
 * counts into sizes, links the file to its filegroup when it has one, and passes the row to the
 * base Read to finish.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace SytaTor.Documenter.SqlServer.Descriptors
{
  class DescribeDatabaseFile : DescribeModelDescriptor
  {
    public DescribeDatabaseFile() : base("Database Files")
    {
    }

    public override string GetQuery(string schemaName)
    {
      if (IsAzureSynapse)
        throw new NotSupportedException();
      // Servers before 2008 have no sys.database_files, so the older sysfiles tables are queried,
      // with status bits standing in for the type and percent-growth columns; both queries return
      // the same column names, so Read handles either.
      if (!Is2008AndHigher())
        return
          @"SELECT 
  DB_NAME() AS database_name,
  COALESCE(CAST(fg.status & 0x10 as BIT), 0) AS is_primary,
  fg.groupname filegroup_name,
  df.file_id as file_id,
  df.name,
  df.filename physical_name,
  CAST(df.status & 0x40 as INT) type,
  df.size,
  FILEPROPERTY(df.name, 'SpaceUsed') usedsize,
  df.maxsize max_size,
  df.growth,
  CAST(df.status & 0x100000 as BIT) is_percent_growth
FROM dbo.sysfiles df
  JOIN dbo.sysfilegroups fg
    ON df.groupid = fg.groupid
ORDER BY df.name";
      return
        @"SELECT
  db_name() AS database_name,
  COALESCE(f.is_default, 0) AS is_primary,
  f.name AS filegroup_name,
  df.file_id as file_id,
  df.name,
  df.physical_name,
  df.type,
  df.size size,
  FILEPROPERTY(df.name, 'SpaceUsed') usedsize,
  df.max_size as max_size,
  df.growth as growth,
  df.is_percent_growth
FROM
  sys.database_files df
LEFT
  JOIN sys.filegroups f ON df.data_space_id = f.data_space_id
ORDER BY
  file_id";
    }

    public override void Read(IDataReader reader)
    {
      var fileModel = new SqlDbFileModel(new ObjectModelName(Context.NameConverter, null),
        GetObjectContainer())
      {
        IsPrimary = reader.GetBoolean(reader.GetOrdinal("is_primary")),
        FileName = reader.GetString(reader.GetOrdinal("physical_name")),
        FileType = (FileType) reader.GetInt32(reader.GetOrdinal("type")),
        Size = new UnitByte(reader.GetInt32(reader.GetOrdinal("size")) * 8,
          BinaryPrefixes.Default)
      };
      // Sizes arrive as counts of 8-KB pages and are multiplied by 8, so 128 pages become 1024;
      // usedsize may be NULL, and then UsedSize stays unset.
      var index = reader.GetOrdinal("usedsize");
      if (!reader.IsDBNull(index))
        fileModel.UsedSize = new UnitByte(reader.GetInt32(index) * 8,
          BinaryPrefixes.Default);
      // Percentage growth is kept as the raw number with the Percent prefix; otherwise growth is a
      // page count scaled by 8, like the sizes.
      if (reader.GetBoolean(reader.GetOrdinal("is_percent_growth")))
        fileModel.Filegrowth = new UnitByte(reader.GetInt64(reader.GetOrdinal("growth")),
          BinaryPrefixes.Percent);
      else
        fileModel.Filegrowth = new UnitByte(reader.GetInt64(reader.GetOrdinal("growth"))
          * 8, BinaryPrefixes.Default);

      var maxSize = reader.GetInt64(reader.GetOrdinal("max_size"));
      // A max_size of -1 means unlimited growth, so MaxSize is left unset.
      if (maxSize != -1)
        fileModel.MaxSize = new UnitByte(maxSize * 8,
          BinaryPrefixes.Default);
      // A file with no filegroup, which the LEFT JOIN can return, gets no filegroup reference.
      var groupOrdinal = reader.GetOrdinal("filegroup_name");
      var groupName = reader.IsDBNull(groupOrdinal) ? null : reader.GetString(groupOrdinal);
      if (groupName != null)
        fileModel.AddReference(GetReference(groupName, DbObjectType.FileGroup,
          DbObjectReferenceType.FileGroupReference));
      // file_id 1 marks the initial file; the base Read runs after all file-specific properties
      // are set.
      fileModel.IsInitial = reader.GetInt32(reader.GetOrdinal("file_id")) == 1;
      Read(fileModel, reader);
    }
  }
}
