/*
 * Tailors the comparison data source export dialog for SQL Server. The SchemaComparerSnapshot and
 * ComparerScriptsFolder features decide which storage kinds are offered, and decryption is
 * supported. Validation runs the base checks first and then IsValidParameters. IsValidParameters
 * rejects a database source in single-user mode or on a server whose version number is below
 * 9000000, and clears Database or Connection when it does. Any exception raised during these
 * checks, including one from opening the connection, becomes the validation message.
 */
using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.SqlServer
{
    /// <summary>
    /// Represents SqlServer specific export viewmodel.
    /// </summary>
    internal class SqlDataCompareDataSourceExportViewModel : Devart.SytaTor.Compare.DataSourceExportViewModel
    {
        /// <summary>
        /// Creates an instance of the SqlDataCompareDataSourceExportViewModel class.
        /// </summary>
        public SqlDataCompareDataSourceExportViewModel(Devart.SytaTor.Compare.DataSourceExportModel exportModel, Devart.SytaTor.Compare.DataSourceExportForm form, Devart.Shell.IIocContainer container) : base(exportModel, form, container)
        {
            // Without the scripts folder feature, the dialog uses the snapshot caption instead of
            // the base caption.
            if (!Devart.Shell.ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
            {
                base.Caption = Devart.SytaTor.CompareSR.DataSourceExportForm_Snapshot_Text;
            }
        }

        public override Devart.SytaTor.StorageTypes SupportedSources
        {
            get
            {
                // Database is always a valid source, so with both features available the result is
                // Database, Snapshot and Script combined.
                Devart.SytaTor.StorageTypes supportedSources = Devart.SytaTor.StorageTypes.Database;
                if (Devart.Shell.ServiceManager.Features.IsAvailable("SchemaComparerSnapshot"))
                    supportedSources |= Devart.SytaTor.StorageTypes.Snapshot;
                if (Devart.Shell.ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
                    supportedSources |= Devart.SytaTor.StorageTypes.Script;
                return supportedSources;
            }
        }      

        public override Devart.SytaTor.StorageTypes SupportedDestinations
        {
            get
            {
                // Starts from None, so a database is never an export destination, and the result
                // stays None when neither feature is available.
                Devart.SytaTor.StorageTypes supportedDestinations = Devart.SytaTor.StorageTypes.None;
                if (Devart.Shell.ServiceManager.Features.IsAvailable("SchemaComparerSnapshot"))
                    supportedDestinations |= Devart.SytaTor.StorageTypes.Snapshot;
                if (Devart.Shell.ServiceManager.Features.IsAvailable("ComparerScriptsFolder"))
                    supportedDestinations |= Devart.SytaTor.StorageTypes.Script;

                return supportedDestinations;
            }
        }

        protected override System.String GetOperationDescription(Devart.SytaTor.Compare.ProcessType type)
        {
            // Only Decrypt gets a SQL Server specific description, and every other process type
            // falls back to the base text.
            if (type == Devart.SytaTor.Compare.ProcessType.Decrypt)
                return Devart.SytaTor.SqlServer.SqlCompareSR.ComparisonOperation_Decrypting;
            return base.GetOperationDescription(type);
        }

        /// <summary>
		/// The property returns whether it is possible to display decrypted objects.
		/// </summary>
		public override System.Boolean IsDecriptionSupported
        {
            // The getter reports support whatever the setter stored through the base property.
            get { return true; }
            set { base.IsDecriptionSupported = value; }
        }

        /// <summary>
        /// Checks whether parameters supplied are valid for export.
        /// </summary>
        /// <param name="message">Text of message containing error description.</param>
        protected override System.Boolean IsValidViewModel(out System.String message)
        {
            // The base message is kept when the base check fails, so the SQL Server checks run
            // only on an otherwise valid model.
            if (!base.IsValidViewModel(out message))
                return false;
            return IsValidParameters(out message);
        }

        /// <summary>
        /// Receives whether the source database is in single-user mode.
        /// </summary>
        private System.Boolean IsScriptsFolderOnSingleUserDatabase()
        {
            // Short-circuits on a non-database source, a missing connection or an empty database
            // name before the database is looked up in the object cache and read as a SqlDatabase.
            return SourceType == Devart.SytaTor.StorageTypes.Database && Connection != null && !System.String.IsNullOrEmpty(Database)
                && ((Devart.SytaTor.DbObjects.SqlServer.SqlDatabase)Container.Resolve<Devart.SytaTor.IDbObjectCache>().GetManager(Connection).FindDatabase(Database)).UserAccess == Devart.SytaTor.DbObjectModels.SqlServer.RestrictAccess.Single;
        }

        private System.Boolean IsScriptsFolderUnsupported(Devart.SytaTor.IDataConnectionSupport connection)
        {
            if (SourceType == Devart.SytaTor.StorageTypes.Database && connection != null)
            {
                // A version number of zero is treated as not yet known, so the connection is
                // opened before the version is compared.
                if (connection.ServerInformation.ServerVersionNumber == 0)
                    connection.Open();
                // For example, a version number of 8000000 marks the scripts folder unsupported,
                // while 9000000 or above passes.
                return connection.DataConnection.ConnectionSupport.ServerInformation.ServerVersionNumber < 9000000;
            }
            return false;
        }

        /// <summary>
        /// Checks whether parameters supplied are valid for export.
        /// </summary>
        /// <param name="message">Text of message containing error description.</param>
        private System.Boolean IsValidParameters(out System.String message)
        {
            try
            {
                if (IsScriptsFolderOnSingleUserDatabase())
                {
                    message = Devart.SytaTor.SqlServer.MsSqlSR.CannotCreateScriptsFolderOnSingleUserDatabase;
                    // With Database cleared, a repeated check no longer trips on the same
                    // database, because the single-user test requires a non-empty name.
                    Database = null;
                    return false;
                }
                if (IsScriptsFolderUnsupported(Connection))
                {
                    message = Devart.SytaTor.SqlServer.MsSqlSR.UnsupportedSqlServerVersionForScriptFolder;
                    // With Connection cleared, the next version check returns false, because it
                    // requires a non-null connection.
                    Connection = null;
                    return false;
                }
            }
            catch (System.Exception ex)
            {
                // Failures from opening the connection or looking up the database make the model
                // invalid instead of propagating.
                message = ex.Message;
                return false;
            }
            message = System.String.Empty;
            return true;
        }
    }
}
