/*
 * Reads filegroups into SqlDbFileGroupModel objects attached to the database, choosing between the
 * sysfilegroups and sys.filegroups catalogs by server version.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using System.Data;

namespace Ks
{
	internal class FileGroupReader : DatabaseObjectReader
	{
		public FileGroupReader() : base("FileGroup")
		{
		}

		public override string GetQuery(string schemaName)
		{
			if (this.COJ())
			{
				throw new NotSupportedException();
			}
			if (!this.Is2005OrGreater())
			{
				// Before 2005 every row is typed 'FG', and is_default is bit 0x10 of status; for
				// example, status 0x18 gives 1.
				return "SELECT\r\n  groupname AS name,\r\n  'FG' AS type,\r\n   CAST(status & 0x10 as BIT) is_default\r\nFROM\r\n  sysfilegroups WITH (NOLOCK)";
			}
			return "SELECT\r\n  name, type, is_default\r\nFROM\r\n  sys.filegroups WITH (NOLOCK)";
		}

		public override void Read(IDataReader d)
		{
			SqlDbFileGroupModel sqlDbFileGroupModel = new SqlDbFileGroupModel(new ObjectModelName(base.Context.NameConverter, (IServerInformation)null), this.CreateModelPath())
			{
				IsDefault = d.GetBoolean(d.GetOrdinal("is_default")),
				FileGroupType = this.ParseFileGroupType(d.GetString(d.GetOrdinal("type")))
			};
			this.Read(sqlDbFileGroupModel, d);
		}

		/// <summary>
		/// Any code other than FD or FG maps to the memory-optimized type rather than failing.
		/// </summary>
		private SqlDbFileGroupType ParseFileGroupType(string s)
		{
			if (s == "FD")
			{
				return SqlDbFileGroupType.Filestream;
			}
			if (s == "FG")
			{
				return SqlDbFileGroupType.Rows;
			}
			return SqlDbFileGroupType.MemoryOptimizedDataFileGroup;
		}
	}
}
