namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// One read of a server: the model whose members (or content) are read, the readers that
	/// read them, and the models they read, which the repository hangs under their Parent
	/// references when the readers are done.
	/// </summary>
	public interface IServerReaderContext
	{
		IDbObjectModel Parent { get; }

		IServerInformation ServerInfo { get; }

		/// <summary>
		/// What a load-up reads; null when members are read.
		/// </summary>
		Describe.ModelLoadUpInfo Info { get; }

		void AddReader(IServerReader reader);

		void AddModel(IDbObjectModel model);

		/// <summary>
		/// The model of the given kind that Parent is or lies under; null when there is none.
		/// </summary>
		IDbObjectModel GetRootModel(DbObjectType type);

		/// <summary>
		/// The name of the database that Parent is or lies in; null at the server.
		/// </summary>
		string GetDatabaseName();

		/// <summary>
		/// The name converter of the server's provider.
		/// </summary>
		ISchemaObjectNameConverter NameConverter { get; }

		/// <summary>
		/// The models of the kind the context holds: those its readers added so far, then the
		/// members of that kind the parent already has.
		/// </summary>
		IDescribeModelCollection GetCollection(IServerReader reader, DbObjectType type);

		/// <summary>
		/// Makes the model the context's root of its kind (GetRootModel gives it), e.g. the
		/// database a server-level read was asked for.
		/// </summary>
		void SetRootModel(IDbObjectModel model);

		/// <summary>
		/// True when the server tells database names apart by case (a case-sensitive server
		/// collation).
		/// </summary>
		bool IsDatabaseNameCaseSensitive { get; }
	}
}
