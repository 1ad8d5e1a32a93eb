/*
 * Reads the database's file groups into SqlDbFileGroupModel objects, choosing the query by server
 * version. Each row's type code and default flag are mapped here, and the inherited Read then sets
 * the name and the database parent.
 */
using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;

namespace Documenter.SqlServer.Readers
{
    internal class FileGroupReader : DatabaseObjectReader
    {
        public FileGroupReader()
            : base("File Groups")
        {

        }

        public override string GetQuery(string user)
        {
            if (IsServer2000())
            {
                throw new NotSupportedException();
            }
            if (IsServer2005OrHigher())
            {
                return @"SELECT
  name, type, is_default
FROM
  sys.filegroups WITH (NOLOCK)";
            }
            // In this older catalog fallback every row gets type 'FG', so GetFileGroupType maps it
            // to Data.
            return @"SELECT
  groupname AS name,
  'FG' AS type,
   CAST(status & 0x10 as BIT) is_default
FROM
  sysfilegroups WITH (NOLOCK)";
        }

        public override void Read(IDataReader reader)
        {
            var model = new SqlDbFileGroupModel(new ObjectModelName(Context.NameConverter, (IServerInformation)null), CreateSource())
            {
                IsDefault = reader.GetBoolean(reader.GetOrdinal("is_default")),
                FileGroupType = GetFileGroupType(reader.GetString(reader.GetOrdinal("type")))
            };
            Read(model, reader);
        }

        /// <summary>
        /// Maps 'FD' to FileStream and 'FG' to Data; any other code, including one with different
        /// case or padding, gives UnknownOrIncorrect.
        /// </summary>
        private SqlDbFileGroupType GetFileGroupType(string type)
        {
            if (type == "FD")
            {
                return SqlDbFileGroupType.FileStream;
            }
            if (type == "FG")
            {
                return SqlDbFileGroupType.Data;
            }
            return SqlDbFileGroupType.UnknownOrIncorrect;
        }
    }
}
