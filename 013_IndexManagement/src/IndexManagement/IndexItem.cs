/*
 * Holds the data for one index partition: its names and types, fragmentation, size in pages,
 * partition row count, check and enable flags, and the operation chosen for it. Most fields are
 * read through properties but written only through their Set methods.
 */
namespace IndexManagement
{
    internal class IndexItem
    {
        private string databaseName;
        private string indexName;
        private string indexType;
        private double indexFragmentation;
        private long indexSizePages;
        private long partitionRowCount;
        private bool isChecked;
        private bool isEnabled;

        public string GetDatabaseName() => this.databaseName;
        public void SetDatabaseName(string value) => this.databaseName = value;
        /// <summary>
        /// Name of the owning object; the presenter joins it with the database name to show in the
        /// grid.
        /// </summary>
        public string ParentName { get; set; }
        public string IndexName => this.indexName;
        public void SetIndexName(string value) => this.indexName = value;
        public string IndexType => this.indexType;
        public void SetIndexType(string value) => this.indexType = value;
        public string ParentType { get; set; }
        public double IndexFragmentation => this.indexFragmentation;
        public void SetIndexFragmentation(double value) => this.indexFragmentation = value;
        public long IndexSizePages => this.indexSizePages;
        public void SetIndexSizePages(long value) => this.indexSizePages = value;
        /// <summary>
        /// Counts each page as 8 KB. For example, 256 pages give 256 * 8 / 1024 = 2.0 MB.
        /// </summary>
        public double IndexSizeMb => IndexSizePages * 8.0 / 1024.0;
        public int PartitionNumber { get; set; }
        public long PartitionRowCount => this.partitionRowCount;
        public void SetPartitionRowCount(long value) => this.partitionRowCount = value;
        public bool IsChecked => this.isChecked;
        public void SetIsChecked(bool value) => this.isChecked = value;
        public bool IsEnabled => this.isEnabled;
        public void SetIsEnabled(bool value) => this.isEnabled = value;
        public IndexOperation ActionType { get; set; }
    }
}
