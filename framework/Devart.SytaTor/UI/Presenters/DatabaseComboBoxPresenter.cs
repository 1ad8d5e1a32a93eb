using System.Collections.Generic;
using System.Data;

using Devart.SytaTor.Utils;

namespace Devart.SytaTor.UI.Presenters
{
	/// <summary>
	/// Offers the databases of a connection for a database combo box. The names are read once
	/// from the server and read again when a refresh is forced.
	/// </summary>
	public class DatabaseComboBoxPresenter
	{
		private List<string> databaseNames;
		private IDataConnectionSupport connectionSupport;

		/// <summary>
		/// The connection whose databases are offered; a new one drops the names read before.
		/// </summary>
		public IDataConnectionSupport ConnectionSupport
		{
			get { return connectionSupport; }
			set
			{
				connectionSupport = value;
				databaseNames = null;
			}
		}

		/// <summary>
		/// Whether picking a database also makes it the database of ConnectionSupport.
		/// </summary>
		public bool SynchronizeSelectedItemWithConnectionSupport { get; set; }

		/// <summary>
		/// The names the combo box lists.
		/// </summary>
		public IList<string> GetItems(bool forceRefresh)
		{
			return new List<string>(GetDatabaseNames(forceRefresh));
		}

		/// <summary>
		/// The online databases of the server; none without a connection.
		/// </summary>
		protected virtual IEnumerable<string> GetDatabaseNames(bool forceRefresh)
		{
			if (connectionSupport == null)
			{
				return new string[0];
			}
			if (databaseNames == null || forceRefresh)
			{
				List<string> names = new List<string>();
				QueryHelper.ExecuteUncommitedReader(connectionSupport, "SELECT name FROM sys.databases WHERE state = 0 ORDER BY name", delegate (IDataReader reader)
				{
					while (reader.Read())
					{
						names.Add(reader.GetString(0));
					}
				});
				databaseNames = names;
			}
			return databaseNames;
		}
	}
}
