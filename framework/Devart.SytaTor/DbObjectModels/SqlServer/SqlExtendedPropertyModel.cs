namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// An extended property of an object (MS_Description holds its description).
	/// </summary>
	public class SqlExtendedPropertyModel : DbObjectModel
	{
		public SqlExtendedPropertyModel(ILocation location)
			: base(null, DbObjectType.ExtendedProperty, location)
		{
		}

		public string Value { get; set; }
	}
}
