namespace Devart.SytaTor.DbObjectModels
{
	/// <summary>
	/// The model of a database.
	/// </summary>
	public class DatabaseModel : DbObjectModel
	{
		public DatabaseModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Database, location)
		{
		}

		/// <summary>
		/// True for master, model, msdb, tempdb and the like.
		/// </summary>
		public override bool IsSystem { get; set; }
	}
}
