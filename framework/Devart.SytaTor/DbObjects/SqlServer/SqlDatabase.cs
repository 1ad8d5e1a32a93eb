using System;
using System.Collections;
using System.Data;
using Devart.Shell;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A database of the server. Containment (a contained database, SQL Server 2012 and later) is
	/// read from sys.databases when first asked.
	/// </summary>
	public class SqlDatabase : DbObject, IDatabase
	{
		public const string ContainmentQuery = "SELECT d.containment FROM sys.databases d WHERE d.name = @name";

		public const string UserAccessQuery = "SELECT d.user_access_desc FROM sys.databases d WHERE d.name = @name";

		private bool? containment;
		private DbObjectModels.SqlServer.RestrictAccess? userAccess;

		public SqlDatabase(IIocContainer container, string name, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, name, null, connectionSupport, serverInformation)
		{
			IsNotCreated = false;
		}

		public override string ObjectType => "Database";

		/// <summary>
		/// The database's edition (Azure SQL Database: Basic, Standard, ...); null elsewhere.
		/// </summary>
		public string Edition { get; set; }

		/// <summary>
		/// Who may connect to the database (read from sys.databases the first time; multi-user when
		/// the server does not say).
		/// </summary>
		public DbObjectModels.SqlServer.RestrictAccess UserAccess
		{
			get
			{
				if (userAccess == null)
				{
					DbObjectModels.SqlServer.RestrictAccess access = DbObjectModels.SqlServer.RestrictAccess.MULTI_USER;
					if (ConnectionSupport != null)
					{
						QueryHelper.ExecuteReader(ConnectionSupport, UserAccessQuery, new Hashtable { { "@name", Name } }, delegate(IDataReader reader)
						{
							DbObjectModels.SqlServer.RestrictAccess value;
							if (reader.Read() && !reader.IsDBNull(0) && Enum.TryParse(Convert.ToString(reader.GetValue(0)), true, out value))
							{
								access = value;
							}
						}, null);
					}
					userAccess = access;
				}
				return userAccess.Value;
			}
			set
			{
				userAccess = value;
			}
		}

		/// <summary>
		/// The principals and permissions of the database, where they were read with it.
		/// </summary>
		public Security.Sql.SqlSecurity Security { get; set; }

		public bool Containment
		{
			get
			{
				if (containment == null)
				{
					bool contained = false;
					if (ConnectionSupport != null && ServerInformation != null && ServerInformation.ServerVersionNumber >= 11000000 && !ServerInformation.GetProperty<bool>("IsSqlAzure"))
					{
						QueryHelper.ExecuteReader(ConnectionSupport, ContainmentQuery, new Hashtable { { "@name", Name } }, delegate(IDataReader reader)
						{
							if (reader.Read() && !reader.IsDBNull(0))
							{
								contained = Convert.ToInt32(reader.GetValue(0)) != 0;
							}
						}, null);
					}
					containment = contained;
				}
				return containment.Value;
			}
			set
			{
				containment = value;
			}
		}
	}
}
