/*
 * Write and Read both use the property set from GetProperties, so an element's name is always a
 * property name. That set covers public read/write properties of simple types that have no index
 * parameters and are not Owner. Write puts out each value that is not null, then adds the
 * privileges of a principal and the members of a role. Read expects the reader to be on the
 * object's element and sets only the elements that match a property. Every other element, the
 * privilege and member lists included, is skipped.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.Security.Sql;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// Writes the security objects as XML (IXmlSerializable): an element per settable property of
	/// a simple type (text, number, flag, kind, date), then the privileges and the role members;
	/// reads the simple properties back.
	/// </summary>
	internal static class DbObjectXml
	{
		public static void Write(XmlWriter writer, DbObject dbObject)
		{
			foreach (PropertyInfo property in GetProperties(dbObject.GetType()))
			{
				object value = property.GetValue(dbObject, null);
				if (value != null)
				{
					// A date is written in the invariant "s" form, which has no fractions of a
					// second. Everything else is written as invariant text, and an enum is written
					// by name. A null value writes no element, so Read leaves that property
					// unchanged.
					writer.WriteElementString(property.Name, Convert.ToString(value is DateTime ? ((DateTime)value).ToString("s", CultureInfo.InvariantCulture) : value, CultureInfo.InvariantCulture));
				}
			}
			DbPrincipal principal = dbObject as DbPrincipal;
			if (principal != null)
			{
				WritePrivileges(writer, "SystemPrivileges", principal.SystemPrivileges);
				WritePrivileges(writer, "ObjectPrivileges", principal.ObjectPrivileges);
			}
			// Only these two role types carry members, and the other types write no RoleMembers
			// element.
			IEnumerable<RoleMember> members = dbObject is DbObjects.SqlServer.SqlRole ? ((DbObjects.SqlServer.SqlRole)dbObject).RoleMembers
				: dbObject is DbObjects.SqlServer.SqlServerRole ? ((DbObjects.SqlServer.SqlServerRole)dbObject).RoleMembers : null;
			if (members != null)
			{
				writer.WriteStartElement("RoleMembers");
				foreach (RoleMember member in members)
				{
					writer.WriteStartElement("Member");
					writer.WriteAttributeString("id", member.MemberId.ToString(CultureInfo.InvariantCulture));
					writer.WriteString(member.Name);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Reads the simple properties from the elements of the current element; the others are
		/// skipped.
		/// </summary>
		public static void Read(XmlReader reader, DbObject dbObject)
		{
			Dictionary<string, PropertyInfo> properties = GetProperties(dbObject.GetType()).ToDictionary(p => p.Name, StringComparer.Ordinal);
			// An empty element such as <X/> has no end tag. ReadStartElement alone consumes it,
			// and calling ReadEndElement would then fail.
			bool empty = reader.IsEmptyElement;
			reader.ReadStartElement();
			if (empty)
			{
				return;
			}
			// MoveToContent steps past white space and comments. The loop ends at the end tag of
			// the object's element.
			while (reader.MoveToContent() == XmlNodeType.Element)
			{
				PropertyInfo property;
				if (properties.TryGetValue(reader.LocalName, out property))
				{
					// Reading the content also moves past the element, just as Skip does for
					// unknown ones, so the loop always makes progress.
					string text = reader.ReadElementContentAsString();
					Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
					// A Nullable type is unwrapped first. Enums are parsed by name with case
					// counted. Text that does not convert to the type throws and stops the read.
					object value = type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
					property.SetValue(dbObject, value, null);
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
		}

		private static IEnumerable<PropertyInfo> GetProperties(Type type)
		{
			return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
				.Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.Name != "Owner" && IsSimple(p.PropertyType))
				.OrderBy(p => p.MetadataToken);
		}

		private static bool IsSimple(Type type)
		{
			type = Nullable.GetUnderlyingType(type) ?? type;
			// Decimal, Guid and similar types are not primitive, so properties of those types are
			// neither written nor read.
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(DateTime);
		}

		private static void WritePrivileges(XmlWriter writer, string name, PrivilegeCollection privileges)
		{
			writer.WriteStartElement(name);
			foreach (Privilege privilege in privileges)
			{
				writer.WriteStartElement("Privilege");
				writer.WriteAttributeString("name", privilege.Name);
				// Empty parts of a privilege are left out rather than written as empty attributes.
				if (!string.IsNullOrEmpty(privilege.ObjectOwner))
				{
					writer.WriteAttributeString("owner", privilege.ObjectOwner);
				}
				if (!string.IsNullOrEmpty(privilege.ObjectName))
				{
					writer.WriteAttributeString("object", privilege.ObjectName);
				}
				if (!string.IsNullOrEmpty(privilege.Column))
				{
					writer.WriteAttributeString("column", privilege.Column);
				}
				ISqlPrivilege sqlPrivilege = privilege as ISqlPrivilege;
				// A privilege that implements ISqlPrivilege writes its own State. Any other
				// privilege writes Granted, or GrantedWithOption when AdminOption is set.
				writer.WriteAttributeString("state", sqlPrivilege != null ? sqlPrivilege.State.ToString() : (privilege.AdminOption ? "GrantedWithOption" : "Granted"));
				writer.WriteEndElement();
			}
			writer.WriteEndElement();
		}
	}
}
