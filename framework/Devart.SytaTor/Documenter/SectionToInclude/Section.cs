using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Devart.SytaTor.Documenter.SectionToInclude
{
	/// <summary>
	/// The sections to include of one kind of object (the collections of that name, e.g.
	/// "Tables", in one or more databases): one item per section their pages have. Setting it
	/// includes or leaves out all of them.
	/// </summary>
	public class Section : IProperty, IIncludable, INotifyPropertyChanged
	{
		private readonly string name;
		private readonly string displayName;
		private readonly List<IDocModelCollection> collections = new List<IDocModelCollection>();
		private readonly List<IProperty> items = new List<IProperty>();

		public Section(string name, string displayName)
		{
			this.name = name;
			this.displayName = displayName;
			Visible = true;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public string Name
		{
			get { return name; }
		}

		public string DisplayName
		{
			get { return string.IsNullOrEmpty(displayName) ? name : displayName; }
		}

		/// <summary>
		/// The section's items (SectionItem).
		/// </summary>
		public object Value
		{
			get { return items; }
			set { throw new NotSupportedException(); }
		}

		public PresentationType PresentationType
		{
			get { return PresentationType.List; }
		}

		public bool Visible { get; set; }

		public IDocModel Owner { get; set; }

		/// <summary>
		/// The collections whose objects the section covers.
		/// </summary>
		public IList<IDocModelCollection> Collections
		{
			get { return collections; }
		}

		public IEnumerable<SectionItem> Items
		{
			get { return items.Cast<SectionItem>(); }
		}

		public bool Included
		{
			get { return Items.Any(i => i.Included); }
			set
			{
				foreach (SectionItem item in Items)
					item.Included = value;
				PropertyChangedEventHandler handler = PropertyChanged;
				if (handler != null)
					handler(this, new PropertyChangedEventArgs("Included"));
			}
		}

		/// <summary>
		/// Covers the objects of the collection as well: an item is added for the property table
		/// and for every visible member that may be left out (collections of child objects have
		/// sections of their own).
		/// </summary>
		public void AddCollection(IDocModelCollection collection)
		{
			if (collections.Contains(collection))
				return;
			collections.Add(collection);
			foreach (IDocModel model in collection)
			{
				if (model.Properties.Any(p => p.Visible && p is IIncludable))
					AddItem(SectionItem.PropertiesName, DocumenterSR.Properties);
				foreach (IProperty member in model.Members)
				{
					if (member.Visible && member is IIncludable && !(member.Value is IDocModelCollection))
						AddItem(member.Name, member.DisplayName);
				}
			}
		}

		private void AddItem(string memberName, string caption)
		{
			if (Items.Any(i => i.MemberName == memberName))
				return;
			items.Add(new SectionItem(this, memberName, caption) { Owner = Owner });
		}

		public override string ToString()
		{
			return DisplayName;
		}
	}
}
