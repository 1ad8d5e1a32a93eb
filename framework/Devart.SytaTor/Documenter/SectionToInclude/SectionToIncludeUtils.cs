using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Devart.SytaTor.Documenter.ViewModel;

namespace Devart.SytaTor.Documenter.SectionToInclude
{
	/// <summary>
	/// Builds the sections to include of a node of the documentation tree and applies the
	/// document's choices to models built anew.
	/// </summary>
	public static class SectionToIncludeUtils
	{
		/// <summary>
		/// The name of the member that holds the sections to include.
		/// </summary>
		public const string SectionsToIncludeName = "SectionsToInclude";

		/// <summary>
		/// Adds the section of the collection and, below it, of the collections of its objects.
		/// Collections of the same name share one section, so that the same kind of object in
		/// several databases is chosen together.
		/// </summary>
		public static void CreateSectionsToInclude(Dictionary<IDocModelCollection, Section> sections, IDocModel model)
		{
			var collection = model as IDocModelCollection;
			if (collection == null)
				return;
			if (collection.ObjectsCount > 0)
			{
				Section section = sections.Where(s => s.Key.Name == collection.Name).Select(s => s.Value).FirstOrDefault();
				if (section == null)
					section = new Section(collection.Name, collection.DisplayName);
				section.AddCollection(collection);
				sections[collection] = section;
			}
			foreach (IDocModel item in collection)
			{
				foreach (IProperty member in item.Members)
				{
					var child = member.Value as IDocModelCollection;
					if (child != null && child.Owner == item)
						CreateSectionsToInclude(sections, child);
				}
			}
		}

		/// <summary>
		/// The member that shows the sections (one per kind, in name order).
		/// </summary>
		public static IProperty CreateSectionsToIncludeProperty(Dictionary<IDocModelCollection, Section> sections)
		{
			List<IProperty> list = sections.Values.Distinct().OrderBy(s => s.Name).Cast<IProperty>().ToList();
			return new Property(SectionsToIncludeName, list, PresentationType.SectionsToInclude, DocumenterSR.SectionsToInclude);
		}

		/// <summary>
		/// Calls the handler when a section or an item of the member's sections changes.
		/// </summary>
		public static void SubscribeToPropertyChanged(IProperty sectionsToIncludeProperty, PropertyChangedEventHandler handler)
		{
			var sections = sectionsToIncludeProperty.Value as IEnumerable<IProperty>;
			if (sections == null)
				return;
			foreach (Section section in sections.OfType<Section>())
			{
				section.PropertyChanged += handler;
				foreach (SectionItem item in section.Items)
					item.PropertyChanged += handler;
			}
		}

		/// <summary>
		/// Applies the recorded choices to the objects below the model (e.g. a database described
		/// anew): a member of an object of collection C is included as the choice "C.member" says.
		/// </summary>
		public static void ApplyIncludedSections(IDocModel model, IIncludedSection includedSection)
		{
			if (includedSection == null)
				return;
			foreach (IProperty member in model.Members)
			{
				var collection = member.Value as IDocModelCollection;
				if (collection == null || collection.Owner != model)
					continue;
				foreach (IDocModel item in collection)
				{
					bool? properties = includedSection.GetIncluded(SectionItem.GetName(collection.Name, SectionItem.PropertiesName));
					if (properties.HasValue)
						item.Properties.Included = properties.Value;
					foreach (IProperty itemMember in item.Members)
					{
						var includable = itemMember as IIncludable;
						if (includable == null || itemMember.Value is IDocModelCollection)
							continue;
						bool? included = includedSection.GetIncluded(SectionItem.GetName(collection.Name, itemMember.Name));
						if (included.HasValue)
							includable.Included = included.Value;
					}
					ApplyIncludedSections(item, includedSection);
				}
			}
		}
	}
}
