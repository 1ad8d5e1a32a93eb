/*
 * A SQL Server schema held as a DbObject whose owner is its database's name, plus the name of the
 * principal that owns it. Alter text comes from SqlSecurityScriptBuilder and XML reading and
 * writing from DbObjectXml, and both are given the whole object.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Devart.Shell;
using Devart.SytaTor.Security;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.DbObjects.SqlServer
{
	/// <summary>
	/// A schema (sys.schemas); Owner is its database, PrincipalName the principal owning it.
	/// </summary>
	public class SqlSchema : DbObject, IXmlSerializable
	{
		public SqlSchema(IIocContainer container, string name, string database, string principalName, IDataConnectionSupport connectionSupport, IServerInformation serverInformation)
			: base(container, name, database, connectionSupport, serverInformation)
		{
			PrincipalName = principalName;
		}

		public override string ObjectType => "Schema";

		public string PrincipalName { get; set; }

		/// <summary>
		/// A new SqlDatabase is built on every read from the owner name and this object's
		/// container, connection support and server information.
		/// </summary>
		public override IDbObject Database => new SqlDatabase(IocContainer, Owner, ConnectionSupport, ServerInformation);

		public override string GetAlterText(IDbObject original)
		{
			return SqlSecurityScriptBuilder.GetAlterText(this, original);
		}

		public XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			DbObjectXml.Read(reader, this);
		}

		public void WriteXml(XmlWriter writer)
		{
			DbObjectXml.Write(writer, this);
		}
	}
}
