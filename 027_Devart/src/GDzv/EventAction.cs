/*
 * Describes one Extended Events action by module id, package name and action name, built either
 * from a template XML entry or from a catalog query row. Equals and Matches follow the same rule.
 * The module id is compared, ignoring case, only when this instance has one. Package and name are
 * then compared ordinally. An action without a module id therefore matches the same package and
 * name under any module id. GetFullName joins the three parts with the module id in brackets.
 */
namespace GDzv {
using Devart.SytaTor.SqlServer.Trace;
using System;
using System.Diagnostics;
using System.Text;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Template;
using Devart.Data.SqlServer;




[DebuggerDisplay("{PackageName}.{Name}")]
internal class EventAction : IEquatable<EventAction>
{
	private string moduleId;
	private string packageName;
	private string name;
	private string description;
	private DataType type;
	private bool hasModuleId;

	/// <summary>
	/// Rejects a null entry and an empty package name. The module id may be blank, and a
	/// whitespace-only id counts as having none.
	/// </summary>
	internal EventAction(XmlAction data)
	{
		Argument.VerifyNotNull(data, "data");
		Devart.Shell.Guard.ArgumentNotNullOrEmpty(data.PackageName, "data.PackageName");

		this.ModuleId = data.ModuleId;
		this.PackageName = data.PackageName;
		this.Name = data.Name;
		this.HasModuleId = !string.IsNullOrWhiteSpace(this.ModuleId);
	}

	/// <summary>
	/// This constructor never sets HasModuleId. Rows read here therefore compare by package and
	/// name only, unless the flag is set afterwards through its setter.
	/// </summary>
	internal EventAction(SqlDataReader reader)
	{
		this.ModuleId = reader.GetString("module_guid");

		this.PackageName = reader.GetString("package");
		this.Name = reader.GetString("name");
		this.Description = reader.GetString("description");

		this.Type = new DataType(reader);
	}

	public string ModuleId
	{
		get { return this.moduleId; }
		private set { this.moduleId = value; }
	}

	public string PackageName
	{
		get { return this.packageName; }
		private set { this.packageName = value; }
	}

	public string Name
	{
		get { return this.name; }
		private set { this.name = value; }
	}

	public string Description
	{
		get { return this.description; }
		private set { this.description = value; }
	}

	public DataType Type
	{
		get { return this.type; }
		private set { this.type = value; }
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal bool HasModuleId
	{
		get { return this.hasModuleId; }
		set { this.hasModuleId = value; }
	}

	#region Equality members

	/// <summary>
	/// The result depends on which side has the module id. For example, if this instance has none
	/// and the other has "ABC" with the same package and name, this returns true. Called the other
	/// way round, it can return false.
	/// </summary>
	public bool Equals(EventAction other)
	{
		if (other == null)
		{
			return false;
		}
		if (this.HasModuleId)
		{
			if (!string.Equals(this.ModuleId, other.ModuleId, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
		}
		if (!string.Equals(this.PackageName, other.PackageName, StringComparison.Ordinal))
		{
			return false;
		}
		if (!string.Equals(this.Name, other.Name, StringComparison.Ordinal))
		{
			return false;
		}
		return true;
	}

	public bool Matches(XmlAction data)
	{
		if (data == null)
		{
			return false;
		}
		if (this.HasModuleId)
		{
			if (!string.Equals(this.ModuleId, data.ModuleId, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
		}
		if (!string.Equals(this.PackageName, data.PackageName, StringComparison.Ordinal))
		{
			return false;
		}
		if (!string.Equals(this.Name, data.Name, StringComparison.Ordinal))
		{
			return false;
		}
		return true;
	}

	internal string GetFullName()
	{
		// A null or empty module id still yields the brackets. Package "sqlserver" and name
		// "sql_text" with no module id give "[].sqlserver.sql_text".
		return "[" + this.ModuleId + "]." + this.PackageName + "." + this.Name;
	}

	#endregion
}
}
