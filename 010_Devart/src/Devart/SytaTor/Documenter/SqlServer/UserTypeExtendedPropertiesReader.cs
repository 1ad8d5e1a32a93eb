using Devart.SytaTor.Documenter.SqlServer.Readers;

namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the CLR types (class 6).
	/// </summary>
	internal class UserTypeExtendedPropertiesReader : ClassExtendedPropertiesReader
	{
		public UserTypeExtendedPropertiesReader()
			: base(DbObjectType.ClrType, Queries.ExtendedPropertiesForClrTypes)
		{
		}
	}
}
