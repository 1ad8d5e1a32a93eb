namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The user data types of the database.
	/// </summary>
	internal class UserDataTypesReader : CatalogObjectsReader
	{
		public UserDataTypesReader()
			: base("User Data Types", DbObjectType.DataType)
		{
		}

		protected override string SelectQuery()
		{
			return IsSql2005() ? Queries.DataType : Queries.DataType2000;
		}
	}
}
