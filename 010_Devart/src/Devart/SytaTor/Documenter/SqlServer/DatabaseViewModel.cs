/*
 * Builds the view model for a database node. On construction it scans its own members for
 * collections and gathers section entries for each one into a single dictionary. If any were
 * found, it adds one "SectionsToInclude" member whose change events are routed to
 * OnPropertyChanged. BindModel first runs the base binding, then binds that member's child
 * properties through CollectionViewModel.
 */
using System.Collections.Generic;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.ViewModel;
using Devart.SytaTor.Documenter.SectionToInclude;
using Devart.Shell;

namespace Devart.SytaTor.Documenter.SqlServer
{
    class DatabaseViewModel:ObjectViewModel
    {
        public DatabaseViewModel(IDocModel model, IIncludedSection includedSection, IEventAggregator eventAggregator) : base(model, includedSection, eventAggregator)
        {
            // Runs inside the constructor, so the member exists before BindModel looks it up.
            AddSectionsToInclude();
        }

        public override void BindModel(DataBinding binding)
        {
            base.BindModel(binding);

            IProperty instancesProperty = this.GetMember("SectionsToInclude");
            if (instancesProperty != null)
            {
                CollectionViewModel.BindSectionsToInclude(binding, (IEnumerable<IProperty>)instancesProperty.Value);
            }
        }

        private void AddSectionsToInclude()
        {
            Dictionary<IDocModelCollection, Section> sections = new Dictionary<IDocModelCollection, Section>();
            foreach (IProperty propItem in this.Members)
            {
                DocModelCollection objCollecton = propItem.Value as DocModelCollection;
                if (objCollecton != null)
                {
                    SectionToIncludeUtils.CreateSectionsToInclude(sections, (IDocModel)objCollecton);
                }
            }

            // With no collection members, no property is added, so GetMember in BindModel returns
            // null and the section binding is skipped.
            if (sections.Count > 0)
            {
                IProperty sectionsToIncludeProperty = SectionToIncludeUtils.CreateSectionsToIncludeProperty(sections);
                SectionToIncludeUtils.SubscribeToPropertyChanged(sectionsToIncludeProperty, OnPropertyChanged);
                this.AddMember(sectionsToIncludeProperty);
            }
        }
    }
}
