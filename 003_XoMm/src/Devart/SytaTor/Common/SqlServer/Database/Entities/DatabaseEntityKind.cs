namespace Devart.SytaTor.Common.SqlServer.Database.Entities {
	/// <summary>
	/// Kinds of database objects; the names are the sections of the deprecated objects list.
	/// </summary>
	public enum DatabaseEntityKind {
		Table,
		Procedure,
		Function
	}
}
