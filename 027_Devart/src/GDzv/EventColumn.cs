/*
 * Describes one column of an Extended Events event: its owning event, package id, usage kind and
 * data type. It is built from a template XML entry or from a catalog row. The same object serves
 * as a predicate declaration, writing only its name into filter text. SetColumnType normalises the
 * three known usage kinds to lower case and passes any other value through unchanged.
 */
namespace GDzv {
using Devart.SytaTor.SqlServer.Trace;
using System;
using System.Data;
using System.Diagnostics;
using System.Text;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.SytaTor.SqlServer.Trace.Template;
using Devart.Data.SqlServer;




[DebuggerDisplay("{Name} : {Type.Name}")]
internal class EventColumn : IPredicateDeclaration
{
	private Guid packageId;
	private string eventName;
	private string name;
	private string columnType;
	private DataType type;
	private string description;

	/// <summary>
	/// Rejects a null entry and an empty column name. The other fields are copied as given.
	/// </summary>
	internal EventColumn(XmlEventColumn data)
	{
		Argument.VerifyNotNull(data, "data");
		Devart.Shell.Guard.ArgumentNotNullOrEmpty(data.Name, "data.Name");

		this.Name = data.Name;

		this.EventName = data.EventName;
		this.PackageId = data.PackageId;
		this.SetColumnType(data.UsageMethod);
		this.Type = new DataType(data.Type);
	}

	internal EventColumn(SqlDataReader reader)
	{
		this.Name = reader.GetString("name");

		this.EventName = reader.GetString("object_name");
		this.PackageId = reader.GetGuid("object_package_guid");
		this.SetColumnType(reader.GetString("column_type"));
		this.Description = reader.GetString("description");

		this.Type = new DataType(reader);
	}

	public Guid PackageId
	{
		get { return this.packageId; }
		private set { this.packageId = value; }
	}

	public string EventName
	{
		get { return this.eventName; }
		private set { this.eventName = value; }
	}

	public string Name
	{
		get { return this.name; }
		private set { this.name = value; }
	}

	public string ColumnType
	{
		get { return this.columnType; }
		private set { this.columnType = value; }
	}

	public DataType Type
	{
		get { return this.type; }
		private set { this.type = value; }
	}

	public string Description
	{
		get { return this.description; }
		private set { this.description = value; }
	}

	#region IPredicateDeclaration Implementation

	/// <summary>
	/// Appends the bare column name, with no package prefix or quoting, so the generated predicate
	/// refers to the column exactly as named.
	/// </summary>
	void IPredicateDeclaration.ToString(StringBuilder builder)
	{
		builder.Append(this.Name);
	}

	#endregion

	/// <summary>
	/// Comparison ignores case. "READONLY" is stored as "readonly", "Custom" is stored as "Custom",
	/// and null matches no branch and stays null.
	/// </summary>
	private void SetColumnType(string value)
	{
		if (string.Equals(value, "data", StringComparison.OrdinalIgnoreCase))
		{
			this.ColumnType = "data";
		}
		else if (string.Equals(value, "readonly", StringComparison.OrdinalIgnoreCase))
		{
			this.ColumnType = "readonly";
		}
		else if (string.Equals(value, "customizable", StringComparison.OrdinalIgnoreCase))
		{
			this.ColumnType = "customizable";
		}
		else
		{
			this.ColumnType = value;
		}
	}
}
}
