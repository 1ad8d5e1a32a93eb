using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the database principals (class 4).
	/// </summary>
	internal class DatabasePrincipalExtendedPropertiesReader : ClassExtendedPropertiesReader
	{
		public DatabasePrincipalExtendedPropertiesReader()
			: base(DbObjectType.User, Queries.ExtendedPropertiesForPrincipal2005)
		{
		}
	}
}
