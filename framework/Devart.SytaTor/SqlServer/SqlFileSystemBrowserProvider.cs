using System.Collections;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// Lists the folders that the server of the connection sees: its fixed drives
	/// (xp_fixeddrives), and the folders directly in a folder (xp_dirtree, one level, no files).
	/// </summary>
	public class SqlFileSystemBrowserProvider : IFileSystemBrowserProvider
	{
		private readonly IDataConnectionSupport connectionSupport;

		public SqlFileSystemBrowserProvider(IDataConnectionSupport connectionSupport)
		{
			this.connectionSupport = connectionSupport;
		}

		public IList<string> GetDirectories(string path)
		{
			List<string> directories = new List<string>();
			bool drives = string.IsNullOrEmpty(path);
			QueryHelper.ExecuteReader(connectionSupport, drives ? "EXECUTE master.sys.xp_fixeddrives" : "EXECUTE master.sys.xp_dirtree @path, 1, 0", drives ? null : new Hashtable { { "@path", path } }, delegate(IDataReader reader)
			{
				while (reader.Read())
				{
					directories.Add(drives ? reader.GetString(0) + ":\\" : path.TrimEnd('\\') + "\\" + reader.GetString(0));
				}
			}, null);
			return directories;
		}
	}
}
