using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the assemblies (class 5).
	/// </summary>
	internal class AssemblyExtendedPropertiesReader : ClassExtendedPropertiesReader
	{
		public AssemblyExtendedPropertiesReader()
			: base(DbObjectType.Assembly, Queries.ExtendedPropertiesForAssembly)
		{
		}
	}
}
