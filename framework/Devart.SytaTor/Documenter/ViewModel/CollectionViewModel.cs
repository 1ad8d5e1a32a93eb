using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.Documenter.SectionToInclude;

namespace Devart.SytaTor.Documenter.ViewModel
{
	/// <summary>
	/// The view model of a collection node (e.g. the tables of a schema): it offers the sections
	/// of the pages of its objects.
	/// </summary>
	public class CollectionViewModel : ObjectViewModel
	{
		public CollectionViewModel(DocModelCollection model, IIncludedSection includedSection, IEventAggregator eventAggregator)
			: base(model, includedSection, eventAggregator)
		{
			var sections = new Dictionary<IDocModelCollection, Section>();
			SectionToIncludeUtils.CreateSectionsToInclude(sections, model);
			if (sections.Count > 0)
			{
				IProperty sectionsToIncludeProperty = SectionToIncludeUtils.CreateSectionsToIncludeProperty(sections);
				SectionToIncludeUtils.SubscribeToPropertyChanged(sectionsToIncludeProperty, OnPropertyChanged);
				AddMember(sectionsToIncludeProperty);
			}
		}

		public override void BindModel(DataBinding binding)
		{
			base.BindModel(binding);
			IProperty sectionsToInclude = GetMember(SectionToIncludeUtils.SectionsToIncludeName);
			if (sectionsToInclude != null)
			{
				BindSectionsToInclude(binding, (IEnumerable<IProperty>)sectionsToInclude.Value);
			}
		}

		/// <summary>
		/// Binds the preview's toggles of the sections and of their items (ids are their names).
		/// </summary>
		public static void BindSectionsToInclude(DataBinding binding, IEnumerable<IProperty> sections)
		{
			foreach (IProperty section in sections)
			{
				binding.Bind(section.Name, section as IIncludable);
				var items = section.Value as IEnumerable<IProperty>;
				if (items == null)
					continue;
				foreach (IProperty item in items)
					binding.Bind(item.Name, item as IIncludable);
			}
		}
	}
}
