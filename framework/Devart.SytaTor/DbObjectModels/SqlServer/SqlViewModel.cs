namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a view of SQL Server.
	/// </summary>
	public class SqlViewModel : DbObjectModel
	{
		public SqlViewModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.View, location)
		{
		}

		public System.DateTime CreateDate { get; set; }

		public System.DateTime ModifyDate { get; set; }

		/// <summary>
		/// SET QUOTED_IDENTIFIER was on when the view was created.
		/// </summary>
		public bool AnsiQuotes { get; set; }

		/// <summary>
		/// SET ANSI_NULLS was on when the view was created.
		/// </summary>
		public bool AnsiNulls { get; set; }

		public bool IsEncrypted { get; set; }

		/// <summary>
		/// WITH CHECK OPTION.
		/// </summary>
		public bool CheckOption { get; set; }

		/// <summary>
		/// WITH VIEW_METADATA.
		/// </summary>
		public bool ViewMetadata { get; set; }

		public bool IsSchemaBound { get; set; }

		/// <summary>
		/// The user that owns the view when it is not the schema's owner.
		/// </summary>
		public IDbObjectReference Owner { get; set; }
	}
}
