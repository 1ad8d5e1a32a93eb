using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.Documenter.SectionToInclude;

namespace Devart.SytaTor.Documenter.ViewModel
{
	/// <summary>
	/// The view model of a collection of databases: its sections span the objects of all its
	/// databases.
	/// </summary>
	public class DatabasesCollectionViewModel : CollectionViewModel
	{
		public DatabasesCollectionViewModel(DocModelCollection model, IIncludedSection includedSection, IEventAggregator eventAggregator)
			: base(model, includedSection, eventAggregator)
		{
		}

		/// <summary>
		/// The member that shows the sections of several databases; each item starts with the
		/// choice the document recorded for it (its databases follow that choice).
		/// </summary>
		public static IProperty CreateSectionsToIncludeProperty(Dictionary<IDocModelCollection, Section> sections, IDocModel model, IIncludedSection includedSection)
		{
			foreach (Section section in sections.Values)
			{
				section.Owner = model;
				foreach (SectionItem item in section.Items)
				{
					item.Owner = model;
					bool? included = includedSection != null ? includedSection.GetIncluded(item.Name) : null;
					if (included.HasValue && included.Value != item.Included)
						item.Included = included.Value;
				}
			}
			IProperty property = SectionToIncludeUtils.CreateSectionsToIncludeProperty(sections);
			property.Owner = model;
			return property;
		}
	}
}
