using System.Collections.Generic;

namespace Devart.SytaTor.DbObjectModels
{
	/// <summary>
	/// The model of a database object of any kind; the kinds with properties of their own derive
	/// from it.
	/// </summary>
	public class DbObjectModel : IDbObjectModel
	{
		private readonly ObjectModelName name;
		private readonly DbObjectType objectType;
		private readonly ILocation location;
		private readonly Dictionary<string, string> nameParts = new Dictionary<string, string>();
		private readonly DbObjectMemberCollection members = new DbObjectMemberCollection();
		private readonly List<IDbObjectReference> references = new List<IDbObjectReference>();
		private readonly DbObjectProperties properties = new DbObjectProperties();

		public DbObjectModel(ObjectModelName name, DbObjectType objectType, ILocation location)
		{
			this.name = name ?? new ObjectModelName(null);
			this.objectType = objectType;
			this.location = location;
		}

		public string Name
		{
			get { return name.Name; }
			set { name.Name = value; }
		}

		/// <summary>
		/// The name with the converter of the model's server.
		/// </summary>
		public ObjectModelName ModelName
		{
			get { return name; }
		}

		public DbObjectType ObjectType
		{
			get { return objectType; }
		}

		public DbObjectType Type
		{
			get { return objectType; }
		}

		public DbObjectProperties Properties
		{
			get { return properties; }
		}

		public string UID { get; set; }

		public string ParentUID { get; set; }

		public string RootUID { get; set; }

		public IDbObjectReference Parent { get; set; }

		public ILocation Location
		{
			get { return location; }
		}

		public IDictionary<string, string> NameParts
		{
			get { return nameParts; }
		}

		public DbObjectMemberCollection Members
		{
			get { return members; }
		}

		public IList<IDbObjectReference> References
		{
			get { return references; }
		}

		/// <summary>
		/// True for an object the server itself provides (a system schema, a fixed role, ...).
		/// </summary>
		public virtual bool IsSystem { get; set; }

		/// <summary>
		/// Adds a reference to an object the object refers to.
		/// </summary>
		public void AddReference(IDbObjectReference reference)
		{
			if (reference != null)
			{
				references.Add(reference);
			}
		}

		public override string ToString()
		{
			return Parent != null ? Parent.Name + "." + Name : Name;
		}
	}
}
