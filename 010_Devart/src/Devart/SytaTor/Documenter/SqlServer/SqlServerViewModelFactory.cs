/*
 * Picks the view model for a doc model. Collections are matched by name: the server list and the
 * three database collection names get dedicated views, and any other collection gets a general
 * collection view. Single objects are matched by ObjectType: databases and servers get their own
 * views, and anything else gets a general object view.
 */
using System;
using DesignInterfaces = Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.ViewModel;
using Devart.Shell;
using System.ComponentModel;

namespace Devart.SytaTor.Documenter.SqlServer
{
    class SqlServerViewModelFactory : IViewModelFactory
    {
        /// <summary>
        /// Passed unchanged to every view model created here; if it is never set, they receive
        /// null.
        /// </summary>
        public IEventAggregator Events { get; set; }

        public INotifyPropertyChanged CreateViewModel(IDocModel model, IIncludedSection includedSection)
        {
            DocModelCollection _collection = model as DocModelCollection;
            if (_collection != null)
            {
                if (_collection.Name == "Servers")
                {
                    return new ServersCollectionViewModel(_collection, includedSection, Events);
                }
                if (_collection.Name == "UserDatabases" || _collection.Name == "SystemDatabases" || _collection.Name == "Databases")
                {
                    return new DatabasesCollectionViewModel(_collection, includedSection, Events);
                }

                return new CollectionViewModel(_collection, includedSection, Events);
            }

            DocModel _objec = model as DocModel;
            if(_objec != null && _objec.ObjectType == "Database")
                return new DatabaseViewModel(_objec, includedSection, Events);

            if(_objec != null && _objec.ObjectType == "Server")
                return new ServerViewModel(_objec, includedSection, Events);

            if (_objec != null)
            {
                return new ObjectViewModel(_objec, includedSection, Events);
            }

            // Reached for a model that is neither a DocModelCollection nor a DocModel; a null
            // model throws NullReferenceException at GetType instead.
            throw new ArgumentException("Unknown model type " + model.GetType().ToString());
        }
    }
}
