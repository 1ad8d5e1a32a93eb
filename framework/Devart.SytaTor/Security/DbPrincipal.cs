using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// Base of the principals read from a connection.
	/// </summary>
	public abstract class DbPrincipal : DbObject, IDbPrincipal, IXmlSerializable
	{
		private PrivilegeCollection systemPrivileges = new PrivilegeCollection();
		private PrivilegeCollection objectPrivileges = new PrivilegeCollection();

		protected DbPrincipal(IIocContainer container, string name, string owner, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, name, owner, connectionSupport, serverInformation)
		{
		}

		public string Password { get; set; }

		/// <summary>
		/// The database of a database principal (its Owner); null for a server principal.
		/// </summary>
		public override IDbObject Database => string.IsNullOrEmpty(Owner) ? null : new DbObjects.SqlServer.SqlDatabase(IocContainer, Owner, ConnectionSupport, ServerInformation);

		public PrivilegeCollection SystemPrivileges => systemPrivileges;

		public PrivilegeCollection ObjectPrivileges => objectPrivileges;

		protected override void CloneInternal(DbObject clone)
		{
			base.CloneInternal(clone);
			DbPrincipal principal = (DbPrincipal)clone;
			principal.systemPrivileges = systemPrivileges.Clone();
			principal.objectPrivileges = objectPrivileges.Clone();
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			DbObjectXml.Read(reader, this);
		}

		/// <summary>
		/// Writes the principal's properties, privileges and (for a role) members.
		/// </summary>
		public void WriteXml(XmlWriter writer)
		{
			DbObjectXml.Write(writer, this);
		}
	}
}
