/*
 * Describes one Extended Events event by package and name. Keyword, channel and description come
 * from catalog rows; a filter predicate and a column list are set afterwards. It is built from
 * template XML or from a catalog row paired with an already loaded package. Session creation reads
 * HasModuleId, Package and HasFilter to decide on the module prefix and any extra predicate.
 */
namespace GDzv {
using System;
using System.Diagnostics;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Template;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.Data.SqlServer;
using Devart.SytaTor.SqlServer.Trace;




[DebuggerDisplay("{Channel}.{Package.Name}.{Name}")]
internal class SessionEvent : IEquatable<SessionEvent>
{
	private HeaderPackage package;
	private string name;
	private string keyword;
	private string channel;
	private string description;
	private bool hasModuleId;
	private PredicateExpression filter;
	private EventColumn[] columns;

	internal SessionEvent(XmlEvent data)
	{
		Argument.VerifyNotNull(data, "data");
		Devart.Shell.Guard.ArgumentNotNullOrEmpty(data.Name, "data.Name");

		this.Package = new HeaderPackage(data.Package);
		this.Name = data.Name;
		this.HasModuleId = !string.IsNullOrWhiteSpace(this.Package.ModuleId);
	}

	/// <summary>
	/// This constructor leaves HasModuleId false, so the event is emitted without a module prefix
	/// unless the flag is set later.
	/// </summary>
	internal SessionEvent(HeaderPackage package, SqlDataReader reader)
	{
		this.Package = package;

		this.Name = reader.GetString("event");
		this.Keyword = reader.GetString("keyword");
		this.Channel = reader.GetString("channel");
		this.Description = reader.GetString("description");
	}

	public HeaderPackage Package
	{
		get { return this.package; }
		private set { this.package = value; }
	}

	public string Name
	{
		get { return this.name; }
		private set { this.name = value; }
	}

	public string Keyword
	{
		get { return this.keyword; }
		private set { this.keyword = value; }
	}

	public string Channel
	{
		get { return this.channel; }
		private set { this.channel = value; }
	}

	public string Description
	{
		get { return this.description; }
		private set { this.description = value; }
	}

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	internal bool HasModuleId
	{
		get { return this.hasModuleId; }
		set { this.hasModuleId = value; }
	}

	/// <summary>
	/// A null filter and an empty one both count as absent, so no AND clause is written for either.
	/// </summary>
	internal bool HasFilter
	{
		get
		{
			return (this.Filter != null)
				&& (!this.Filter.IsEmpty);
		}
	}

	public PredicateExpression Filter
	{
		get { return this.filter; }
		set { this.filter = value; }
	}

	public EventColumn[] Columns
	{
		get { return this.columns; }
		set { this.columns = value; }
	}

	#region Equality members

	/// <summary>
	/// Equality uses only package, through HeaderPackage.Equals, and name compared ordinally.
	/// Filter, columns and the module flag are ignored.
	/// </summary>
	public bool Equals(SessionEvent other)
	{
		if (other == null)
		{
			return false;
		}
		if (this == other)
		{
			return true;
		}

		if (!this.Package.Equals(other.Package))
		{
			return false;
		}
		if (!string.Equals(this.Name, other.Name, StringComparison.Ordinal))
		{
			return false;
		}
		return true;
	}

	internal string GetFullName()
	{
		// With a null module id the brackets stay empty, e.g. "[].sqlserver.rpc_completed".
		return "[" + this.Package.ModuleId + "]." + this.Package.Name + "." + this.Name;
	}

	#endregion
}
}
