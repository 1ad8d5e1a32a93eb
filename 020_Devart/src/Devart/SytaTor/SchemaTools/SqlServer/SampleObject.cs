using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SchemaTools.SqlServer
{
	/// <summary>
	/// A criterion to choose an object of a database by: its schema and name, and its object id
	/// (-1 while the server's id is not known).
	/// </summary>
	internal class SampleObject : DbObject, IDbObject
	{
		public SampleObject()
			: base(null, null, null, null, null)
		{
		}

		public override string ObjectType
		{
			get { return "Sample"; }
		}

		public new string SchemaName { get; set; }

		public new long ObjectId { get; set; }
	}
}
