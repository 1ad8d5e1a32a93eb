namespace Devart.SytaTor.DbObjectModels
{
	/// <summary>
	/// A reference to an object by name and kind, resolved once Object is set.
	/// </summary>
	public class DbObjectReference : IDbObjectReference
	{
		private string name;

		public string Name
		{
			get { return name ?? Object?.Name; }
			set { name = value; }
		}

		public DbObjectType ObjectType { get; set; }

		public DbObjectType Type
		{
			get { return ObjectType; }
			set { ObjectType = value; }
		}

		public IDbObjectReference Parent { get; set; }

		public IDbObjectModel Object { get; set; }

		public DbObjectReferenceType ReferenceType { get; set; }

		public ILocation Location { get; set; }

		public object Data { get; set; }

		public override string ToString()
		{
			return Parent != null ? Parent + "." + Name : Name;
		}
	}
}
