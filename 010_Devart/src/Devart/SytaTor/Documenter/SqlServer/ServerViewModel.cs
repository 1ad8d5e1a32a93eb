/*
 * Builds the view model for a server node. On construction it walks each database collection
 * member and every database inside it, gathering section entries from all the collections those
 * databases hold into one shared dictionary. Unlike the database view, the server builds its
 * "SectionsToInclude" member through DatabasesCollectionViewModel, passing the server model and
 * included section. It adds that member without checking whether any sections were found.
 * BindModel binds the member's child properties after the base binding.
 */
using System.Collections.Generic;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.ViewModel;
using Devart.SytaTor.Documenter.SectionToInclude;
using Devart.Shell;

namespace Devart.SytaTor.Documenter.SqlServer
{
    class ServerViewModel:ObjectViewModel
    {
        public ServerViewModel(IDocModel model, IIncludedSection includedSection, IEventAggregator eventAggregator) : base(model, includedSection, eventAggregator)
        {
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
                // The documenter's loader names the one collection of a server's databases "Databases".
                if (propItem.Name == "SystemDatabases" || propItem.Name == "UserDatabases" || propItem.Name == "Databases")
                {
                    // The cast assumes these members always hold a DocModelCollection; any other
                    // value throws.
                    foreach (IDocModel dbItem in (DocModelCollection)propItem.Value)
                    {
                        // Only the members of each database are scanned, not the server's own
                        // members, so server-level collections add no sections.
                        foreach (IProperty objItem in dbItem.Members)
                        {
                            DocModelCollection objCollecton = objItem.Value as DocModelCollection;
                            if (objCollecton != null)
                            {
                                // One dictionary, keyed by collection instance, collects entries
                                // from every database on the server.
                                SectionToIncludeUtils.CreateSectionsToInclude(sections, (IDocModel)objCollecton);
                            }
                        }
                    }
                }
            }

            // Unlike the database view, this skips the sections.Count check, so the member is
            // added even for a server whose databases hold no collections.
            IProperty sectionsToIncludeProperty;
            sectionsToIncludeProperty = DatabasesCollectionViewModel.CreateSectionsToIncludeProperty(sections, this.Model, this.IncludedSection);
            SectionToIncludeUtils.SubscribeToPropertyChanged(sectionsToIncludeProperty, OnPropertyChanged);
            this.AddMember(sectionsToIncludeProperty);
        }
    }
}
