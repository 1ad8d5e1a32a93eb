using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the data spaces (class 20).
	/// </summary>
	internal class DataSpaceExtendedPropertiesReader : ClassExtendedPropertiesReader
	{
		public DataSpaceExtendedPropertiesReader()
			: base(DbObjectType.PartitionScheme, Queries.ExtendedPropertiesForPartitionScheme2005)
		{
		}
	}
}
