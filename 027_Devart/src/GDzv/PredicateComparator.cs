/*
 * Describes a comparison operator used in trace filter predicates and renders it between two
 * operands. It can come from saved XML, from a server row or from a plain name and description.
 * Whether a package is set decides if it is written as an infix operator or as a package-qualified
 * function call.
 */
using System.Diagnostics;
using System.Text;
using Devart.ComponentModel;
using Devart.Data.SqlServer;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.SytaTor.SqlServer.Trace.Template;
using static Devart.Shell.Guard;
using Devart.SytaTor.SqlServer.Trace;
namespace GDzv;
[DebuggerDisplay("{PackageName}.{Name}")]
internal class PredicateComparator
{
	private string moduleId;
	private string packageName;
	private string name;
	private DataType type;
	private string description;
	private bool qualifiedByModule;
	public string ModuleId
	{
		get
		{
			return moduleId;
		}
		private set
		{
			moduleId = value;
		}
	}
	public string PackageName
	{
		get
		{
			return packageName;
		}
		private set
		{
			packageName = value;
		}
	}
	public string Name
	{
		get
		{
			return name;
		}
		private set
		{
			name = value;
		}
	}
	public DataType Type
	{
		get
		{
			return type;
		}
		private set
		{
			type = value;
		}
	}
	public string Description
	{
		get
		{
			return description;
		}
		private set
		{
			description = value;
		}
	}
	[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
	internal bool QualifiedByModule
	{
		get
		{
			return qualifiedByModule;
		}
		set
		{
			qualifiedByModule = value;
		}
	}
	/// <summary>
	/// Name is required; the module prefix is used only when the XML gives a module id, and Type
	/// stays null when the XML has none, which later skips the type check in PredicateExpression.
	/// </summary>
	internal PredicateComparator(XmlPredicateComparator data)
	{
		Argument.VerifyNotNull(data, "data");
		ArgumentNotNullOrEmpty(data.Name, "data.Name");
		Name = data.Name;
		PackageName = data.PackageName;
		if (!string.IsNullOrEmpty(data.ModuleId))
		{
			ModuleId = data.ModuleId;
			QualifiedByModule = true;
		}
		if (data.Type != null)
		{
			Type = new DataType(data.Type);
		}
	}
	/// <summary>
	/// QualifiedByModule stays false here, so the module id read from the row is never written by
	/// AppendTo.
	/// </summary>
	internal PredicateComparator(SqlDataReader sdr)
	{
		ModuleId = sdr.GetString("module_guid");
		PackageName = sdr.GetString("package");
		Name = sdr.GetString("name");
		Description = sdr.GetString("description");
		Type = new DataType(sdr);
	}
	/// <summary>
	/// No package is set, so AppendTo renders this comparator in infix form.
	/// </summary>
	internal PredicateComparator(string name, string description)
	{
		Name = name;
		Description = description;
	}
	/// <summary>
	/// A null PackageName gives infix text such as "x = y" for name "="; otherwise it gives
	/// "pkg.fn(x,y)", or "[mod].pkg.fn(x,y)" when qualified by module, with each operand rendering
	/// itself.
	/// </summary>
	internal void AppendTo(StringBuilder sb, IPredicateDeclaration valueOne, IPredicateDeclaration valueTwo)
	{
		if (PackageName == null)
		{
			valueOne.ToString(sb);
			sb.Append(' ').Append(Name).Append(' ');
			valueTwo.ToString(sb);
			return;
		}
		if (QualifiedByModule)
		{
			sb.Append('[').Append(ModuleId).Append(']')
				.Append('.');
		}
		sb.Append(PackageName).Append('.').Append(Name)
			.Append('(');
		valueOne.ToString(sb);
		sb.Append(',');
		valueTwo.ToString(sb);
		sb.Append(')');
	}
}
