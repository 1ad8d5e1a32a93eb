/*
 * Holds the state that IndexOperationRunner gives every task it creates. The SQL provider's IoC
 * container and the model are fixed at construction. The progress listener and error provider can
 * be set later and stay null until then.
 */
using Devart.SytaTor;
using Devart.Shell;

namespace IndexManagement
{
    internal class OperationContext
    {
        private IIocContainer container;

        /// <summary>
        /// IndexOperationRunner reads this again on each progress report, so a listener set after
        /// construction still receives later events.
        /// </summary>
        private ITaskProgressListener controller;

        private IndexManagerModel model;

        private IErrorProvider errorProvider;

        public OperationContext(IndexManagerModel managerContext)
        {
            SetContainer(ServiceManager.GetContainer(Constants.SqlProviderId));
            SetModel(managerContext);
        }

        public IIocContainer GetContainer()
        {
            return container;
        }

        private void SetContainer(IIocContainer value)
        {
            container = value;
        }

        public IndexManagerModel GetModel()
        {
            return model;
        }

        private void SetModel(IndexManagerModel value)
        {
            model = value;
        }

        public ITaskProgressListener GetController()
        {
            return controller;
        }

        public void SetController(ITaskProgressListener value)
        {
            controller = value;
        }

        public IErrorProvider GetErrorProvider()
        {
            return errorProvider;
        }

        public void SetErrorProvider(IErrorProvider value)
        {
            errorProvider = value;
        }
    }
}
