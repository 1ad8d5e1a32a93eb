using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the partition functions (class 21).
	/// </summary>
	internal class PartitionFunctionExtendedPropertiesReader : ClassExtendedPropertiesReader
	{
		public PartitionFunctionExtendedPropertiesReader()
			: base(DbObjectType.PartitionFunction, Queries.ExtendedPropertiesForPartititonFunction)
		{
		}
	}
}
