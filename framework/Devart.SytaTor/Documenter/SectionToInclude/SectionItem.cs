using System.ComponentModel;
using System.Linq;

namespace Devart.SytaTor.Documenter.SectionToInclude
{
	/// <summary>
	/// One section of the pages of one kind of object (e.g. the SQL script of the tables), named
	/// "Tables.SqlScript"; "Properties" stands for the property table. It is included while any of
	/// the objects of its section's collections includes it, and setting it includes or leaves out
	/// that section on every one of them.
	/// </summary>
	public class SectionItem : IProperty, IIncludable, INotifyPropertyChanged
	{
		/// <summary>
		/// The member name that stands for the property table.
		/// </summary>
		public const string PropertiesName = "Properties";

		private readonly Section section;
		private readonly string memberName;
		private readonly string displayName;

		public SectionItem(Section section, string memberName, string displayName)
		{
			this.section = section;
			this.memberName = memberName;
			this.displayName = displayName;
			Visible = true;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The name of the choice: the kind's collection name and the member name.
		/// </summary>
		public string Name
		{
			get { return GetName(section.Name, memberName); }
		}

		/// <summary>
		/// The member of the objects' models, or "Properties".
		/// </summary>
		public string MemberName
		{
			get { return memberName; }
		}

		public string DisplayName
		{
			get { return string.IsNullOrEmpty(displayName) ? memberName : displayName; }
		}

		public object Value
		{
			get { return Included; }
			set { Included = value is bool && (bool)value; }
		}

		public PresentationType PresentationType
		{
			get { return PresentationType.Property; }
		}

		public bool Visible { get; set; }

		public IDocModel Owner { get; set; }

		public bool Included
		{
			get { return section.Collections.SelectMany(c => c).Any(m => GetElement(m) != null && GetElement(m).Included); }
			set
			{
				foreach (IDocModel model in section.Collections.SelectMany(c => c))
				{
					IIncludable element = GetElement(model);
					if (element != null)
						element.Included = value;
				}
				PropertyChangedEventHandler handler = PropertyChanged;
				if (handler != null)
					handler(this, new PropertyChangedEventArgs("Included"));
			}
		}

		/// <summary>
		/// The name of the choice of a member of the objects of a collection.
		/// </summary>
		public static string GetName(string collectionName, string memberName)
		{
			return collectionName + "." + memberName;
		}

		/// <summary>
		/// What the choice includes on one model: its property table or its member.
		/// </summary>
		private IIncludable GetElement(IDocModel model)
		{
			if (memberName == PropertiesName)
				return model.Properties;
			return model.GetMember(memberName) as IIncludable;
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
