using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A node of the documentation tree. Every model has a hidden "Name" property, which a builder
	/// may show; other properties and members are added by the builders.
	/// </summary>
	public class DocModel : IDocModel, IIncludable
	{
		/// <summary>
		/// Names of the members and properties the builders share.
		/// </summary>
		public static class PropertyName
		{
			public const string Name = "Name";
			public const string Description = "Description";
			public const string SqlScript = "SqlScript";
			public const string Permissions = "Permissions";
			public const string ExtendedProperties = "ExtendedProperties";
			public const string DependsOn = "DependsOn";
			public const string UsedBy = "UsedBy";
			public const string DatabaseOwner = "DatabaseOwner";
			public const string DependentMessageTypes = "DependentMessageTypes";
			public const string Default = "Default";
			public const string XmlSchemaCollection = "XmlSchemaCollection";
			public const string BoundRule = "BoundRule";
			public const string MaxLength = "MaxLength";
			public const string Length = "Length";
			public const string Assembly = "Assembly";
			public const string Nulls = "Nulls";
			public const string NotNull = "NotNull";
		}

		private readonly string objectType;
		private readonly PropertyCollection properties = new PropertyCollection();
		private readonly List<IProperty> members = new List<IProperty>();
		private readonly Property nameProperty;
		private string displayName;

		public DocModel(string objectType)
		{
			this.objectType = objectType;
			nameProperty = new Property(PropertyName.Name, null, PresentationType.Property, false, DocumenterSR.NameProperty);
			AddProperty(nameProperty);
			Included = true;
		}

		public string ObjectType
		{
			get { return objectType; }
		}

		public string Name
		{
			get { return nameProperty.Value == null ? null : nameProperty.Value.ToString(); }
			set { nameProperty.Value = value; }
		}

		/// <summary>
		/// The caption; the name when none was set.
		/// </summary>
		public virtual string DisplayName
		{
			get { return displayName ?? Name; }
			set { displayName = value; }
		}

		public string Id { get; set; }

		/// <summary>
		/// The index of the object's icon.
		/// </summary>
		public int ImageId { get; set; }

		public IDocModel Owner { get; set; }

		public bool Included { get; set; }

		public PropertyCollection Properties
		{
			get { return properties; }
		}

		public IEnumerable<IProperty> Members
		{
			get { return members; }
		}

		/// <summary>
		/// Adds a value to the property table, replacing one of the same name.
		/// </summary>
		public void AddProperty(IProperty property)
		{
			property.Owner = this;
			properties.Add(property);
		}

		/// <summary>
		/// Adds a section, replacing one of the same name. A model added as a member value gets
		/// this model as its owner.
		/// </summary>
		public void AddMember(IProperty member)
		{
			int index = members.FindIndex(m => m.Name == member.Name);
			if (index >= 0)
				members[index] = member;
			else
				members.Add(member);
			if (member.Owner == null)
				member.Owner = this;
			var model = member.Value as DocModel;
			if (model != null && model.Owner == null)
				model.Owner = this;
		}

		public bool RemoveMember(string name)
		{
			return members.RemoveAll(m => m.Name == name) > 0;
		}

		public IProperty GetMember(string name)
		{
			return members.FirstOrDefault(m => m.Name == name);
		}

		public IProperty GetProperty(string name)
		{
			return properties[name];
		}

		public T GetPropertyValue<T>(string name)
		{
			IProperty property = GetProperty(name);
			return property != null && property.Value is T ? (T)property.Value : default(T);
		}

		public T GetMemberValue<T>(string name)
		{
			IProperty member = GetMember(name);
			return member != null && member.Value is T ? (T)member.Value : default(T);
		}

		/// <summary>
		/// Finds the server model among the owners (or the model itself).
		/// </summary>
		public bool TryGetServer(out IDocModel server)
		{
			for (IDocModel item = this; item != null; item = item.Owner)
			{
				if (item.ObjectType == "Server")
				{
					server = item;
					return true;
				}
			}
			server = null;
			return false;
		}

		/// <summary>
		/// True for the collection of servers directly under the root.
		/// </summary>
		public bool IsServerList()
		{
			return this is DocModelCollection && Owner != null && Owner.ObjectType == "Root";
		}

		public override string ToString()
		{
			return DisplayName ?? string.Empty;
		}
	}
}
