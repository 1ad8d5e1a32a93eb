using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the symmetric keys (class 24).
	/// </summary>
	internal class SymmetricKeyExtendedPropertiesReader : ClassExtendedPropertiesReader
	{
		public SymmetricKeyExtendedPropertiesReader()
			: base(DbObjectType.SymmetricKey, Queries.ExtendedPropertiesForSymmetricKeys)
		{
		}
	}
}
