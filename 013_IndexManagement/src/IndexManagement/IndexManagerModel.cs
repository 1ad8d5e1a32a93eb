/*
 * State shared by the index manager tasks: the fragmented and skipped index lists, the options in
 * effect and the connection context. The constructor starts with empty lists and a new options
 * instance carrying the field defaults, so those three getters return non-null until a setter
 * replaces them; the connection stays null until SetConnection is called.
 */
using System.Collections.Generic;
using Devart.SytaTor.IndexManager;

namespace IndexManagement
{
    internal class IndexManagerModel
    {
        private IList<IndexItem> fragmentedIndexes;

        private IList<IndexItem> skippedIndexes;

        private Devart.SytaTor.IndexManager.IndexManagerOptions options;

        private IConnectionContext connection;

        public IndexManagerModel()
        {
            SetFragmentedIndexes(new List<IndexItem>());
            SetSkippedIndexes(new List<IndexItem>());
            SetOptions(new Devart.SytaTor.IndexManager.IndexManagerOptions());
        }

        public IList<IndexItem> GetFragmentedIndexes()
        {
            return fragmentedIndexes;
        }

        public void SetFragmentedIndexes(IList<IndexItem> value)
        {
            fragmentedIndexes = value;
        }

        public IList<IndexItem> GetSkippedIndexes()
        {
            return skippedIndexes;
        }

        public void SetSkippedIndexes(IList<IndexItem> value)
        {
            skippedIndexes = value;
        }

        public Devart.SytaTor.IndexManager.IndexManagerOptions GetOptions()
        {
            return options;
        }

        /// <summary>
        /// ScriptGenerationTask reads these options for every index script, so replacing them
        /// affects only scripts built afterwards.
        /// </summary>
        public void SetOptions(Devart.SytaTor.IndexManager.IndexManagerOptions value)
        {
            options = value;
        }

        public IConnectionContext GetConnection()
        {
            return connection;
        }

        /// <summary>
        /// ScriptGenerationTask dereferences this connection when it has indexes to script, so the
        /// connection must be set before such a run.
        /// </summary>
        public void SetConnection(IConnectionContext value)
        {
            connection = value;
        }
    }
}
