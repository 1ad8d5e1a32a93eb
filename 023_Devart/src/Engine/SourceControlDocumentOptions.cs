using Devart.SytaTor.Compare;

namespace Devart.SytaTor.SourceControl
{
    /// <summary>
    /// The options of a source-control document: the provider's source-control comparison
    /// options and the scripts folder of the database.
    /// </summary>
    public class SourceControlDocumentOptions : ISourceControlOptions
    {
        private readonly ISourceControlOptions options;

        public SourceControlDocumentOptions(ISourceControlOptions options)
        {
            this.options = options;
        }

        public ISchemaComparisonOptions SchemaComparisonOptions
        {
            get { return options.SchemaComparisonOptions; }
        }

        public IDataComparisonOptions DataComparisonOptions
        {
            get { return options.DataComparisonOptions; }
        }

        /// <summary>
        /// The folder the database's scripts are written to (jc.DatabaseFolder); null when none.
        /// </summary>
        public string DatabaseFolderPath { get; set; }

        public void SetDefaults()
        {
            options.SetDefaults();
            DatabaseFolderPath = null;
        }
    }
}
