namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// Reads the declarations of a database's catalogue.
	/// </summary>
	internal interface IDeclarationMembersProvider
	{
		/// <summary>
		/// The databases of the server, the schemas of the database and the objects of the schemas,
		/// each schema under its database and each object under its schema.
		/// </summary>
		IncompletesStorage GetDeclarations(IDataConnectionSupport connectionSupport, string database);
	}
}
