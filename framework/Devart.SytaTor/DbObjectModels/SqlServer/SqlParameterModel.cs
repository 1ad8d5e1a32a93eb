namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a parameter of a SQL Server procedure or function.
	/// </summary>
	public class SqlParameterModel : DbObjectModel
	{
		public SqlParameterModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Parameter, location)
		{
		}

		/// <summary>
		/// A parameter whose name is set later.
		/// </summary>
		public SqlParameterModel(ILocation location)
			: this(null, location)
		{
		}

		public IDbObjectReference DataType { get; set; }

		public System.Data.ParameterDirection Direction { get; set; }

		/// <summary>
		/// The default value's text; null when the parameter has none.
		/// </summary>
		public string Default { get; set; }

		public bool IsReadOnly { get; set; }
	}
}
