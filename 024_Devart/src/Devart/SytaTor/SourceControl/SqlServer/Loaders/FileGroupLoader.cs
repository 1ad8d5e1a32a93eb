/*
 * Reads the database's filegroups and attaches each one to the database with its default flag and
 * storage type. The query depends on the server version, and Azure is rejected outright.
 */
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.Repository;

namespace Devart.SytaTor.SourceControl.SqlServer.Loaders
{
	internal class FileGroupLoader : DatabaseObjectLoader
	{
		public FileGroupLoader()
			: base("FileGroup")
		{
		}

		public override string GetQuery(string queryName)
		{
			// Azure throws before any query text is chosen.
			if (IsAzure())
			{
				throw new System.NotSupportedException();
			}
			if (!IsSql2005OrLater())
			{
				// The pre-2005 catalog has no type column, so every group is reported as 'FG'. Bit
				// 0x10 of status becomes is_default.
				return "SELECT\r\n  groupname AS name,\r\n  'FG' AS type,\r\n   CAST(status & 0x10 as BIT) is_default\r\nFROM\r\n  sysfilegroups";
			}
			return "SELECT\r\n  name, type, is_default\r\nFROM\r\n  sys.filegroups";
		}

		public override void Read(IDataReader dr)
		{
			Read(new SqlDbFileGroupModel(new ObjectModelName(Context.NameConverter, null), CreateInformation())
			{
				IsDefault = dr.GetBoolean(dr.GetOrdinal("is_default")),
				FileGroupType = ParseFileGroupType(dr.GetString(dr.GetOrdinal("type")))
			}, dr);
		}

		private SqlDbFileGroupType ParseFileGroupType(string typeCode)
		{
			if (typeCode == "FD")
			{
				return SqlDbFileGroupType.FileStream;
			}
			if (typeCode == "FG")
			{
				return SqlDbFileGroupType.Default;
			}
			// Any code other than FD or FG maps here, including null-free unexpected values.
			return SqlDbFileGroupType.MemoryOptimizedData;
		}
	}
}
