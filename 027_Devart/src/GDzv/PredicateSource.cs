/*
 * Names a value source for trace filter predicates by package and name, with an optional module id
 * and a data type used to check comparator compatibility. It renders as "package.name", prefixed
 * with "[module]." only when it was loaded from XML with a module id.
 */
using System.Diagnostics;
using System.Text;
using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Filter;
using Devart.SytaTor.SqlServer.Trace.Template;
using Devart.Data.SqlServer;
using static Devart.Shell.Guard;
using Devart.SytaTor.SqlServer.Trace;
namespace GDzv;
[DebuggerDisplay("{PackageName}.{Name}")]
internal class PredicateSource : IPredicateDeclaration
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
	/// Name and package must be non-empty; unlike PredicateComparator, Type is always built from
	/// data.Type.
	/// </summary>
	internal PredicateSource(XmlPredicateSource data)
	{
		Argument.VerifyNotNull(data, "data");
		ArgumentNotNullOrEmpty(data.Name, "data.Name");
		ArgumentNotNullOrEmpty(data.PackageName, "data.PackageName");
		Name = data.Name;
		ModuleId = data.ModuleId;
		PackageName = data.PackageName;
		Type = new DataType(data.Type);
		// Sources read from XML are rendered with their module prefix when they have a module id;
		// ones read from the server are not.
		QualifiedByModule = !string.IsNullOrEmpty(data.ModuleId);
	}
	/// <summary>
	/// QualifiedByModule keeps its default of false, so rendering omits the module id read from the
	/// row.
	/// </summary>
	internal PredicateSource(SqlDataReader sdr)
	{
		ModuleId = sdr.GetString("module_guid");
		PackageName = sdr.GetString("package");
		Name = sdr.GetString("name");
		Description = sdr.GetString("description");
		Type = new DataType(sdr);
	}
	/// <summary>
	/// Package "pkg", name "n" and module "m" give "[m].pkg.n" when qualified, else "pkg.n".
	/// </summary>
	void IPredicateDeclaration.ToString(StringBuilder sb)
	{
		if (QualifiedByModule)
		{
			sb.Append('[').Append(ModuleId).Append(']')
				.Append('.');
		}
		sb.Append(PackageName).Append('.').Append(Name);
	}
}
