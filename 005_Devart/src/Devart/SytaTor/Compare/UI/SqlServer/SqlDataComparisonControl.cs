/*
 * Specializes the data comparison control for SQL Server. It reports oversized blob errors when
 * the target is a database at version number 9000000 or higher. It limits reports to HTML, XLS and
 * CSV, each with a SQL Server renderer. Document connections cancel the operation when none is
 * created, and direction changes are passed on to the SQL data comparison. Synchronization scripts
 * go either to the base editor or to an external editor through IMsSms, depending on the editor
 * type option.
 */
using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.SqlServer
{
    /// <summary>
    /// Represents the SQL server specific base logic to compare data.
    /// </summary>
    internal class SqlDataComparisonControl : Devart.SytaTor.Compare.DataComparisonControl
    {
        /// <summary>
        /// Initializes a new instance of the SqlDataComparisonControl class.
        /// </summary>
        public SqlDataComparisonControl(Devart.Shell.IIocContainer container) : base(container)
        {
        }

        /// <summary>
        /// This method is invoked when an exception is thrown.
        /// </summary>
        protected override System.Boolean HandleException(System.Object sender, System.Exception e)
        {
            // Every exception is traced before any decision, whether or not it is handled here.
            Devart.Shell.Common.Tracer.WriteException(e);
            // Non-database targets and servers below 9000000 get only the base handling.
            if (Comparison.TargetProvider.Type != Devart.SytaTor.StorageTypes.Database || Comparison.TargetProvider.ServerInformation.ServerVersionNumber < 9000000)
                return base.HandleException(sender, e);
            // Only an OutOfMemoryException whose Data holds a true TooLargeBlobException flag is
            // shown as a too-large value error and reported handled. A missing key or a false flag
            // falls through to the base.
            if (e is System.OutOfMemoryException && e.Data.Contains("TooLargeBlobException") && (System.Boolean)e.Data["TooLargeBlobException"])
            {
                Devart.Shell.ServiceManager.Messages.ShowError(this, Devart.SytaTor.SqlServer.SqlCompareSR.TooLargeValueError);
                return true;
            }
            return base.HandleException(sender, e);
        }

        protected override Devart.SytaTor.Compare.ComparisonReportOptionGroup CreateComaprisonReportOptions()
        {
            Devart.SytaTor.Compare.ComparisonReportOptionGroup result = base.CreateComaprisonReportOptions();
            // Replaces whatever the base enabled with exactly HTML, XLS and CSV.
            result.EnabledReports = Devart.SytaTor.Compare.ReportType.Htm | Devart.SytaTor.Compare.ReportType.Xls | Devart.SytaTor.Compare.ReportType.Csv;
            return result;
        }

        protected override Devart.SytaTor.IReportRenderer CreateRenderer(Devart.SytaTor.Compare.ComparisonReportOptionGroup options)
        {
            // One DML generator is resolved per call and given to whichever renderer is built.
            // Each renderer also gets the comparison cast to DataComparison and a newly resolved
            // data serializer.
            Devart.SytaTor.IDmlGenerator generator = Container.Resolve<Devart.SytaTor.IDmlGenerator>();
            switch (options.ReportType)
            {
                case Devart.SytaTor.Compare.ReportType.Xls:
                    return new Devart.SytaTor.Compare.Report.SqlDataComparisonXlsReportRenderer(options, (Devart.SytaTor.Compare.DataComparison)Comparison, Container.Resolve<Devart.SytaTor.Compare.Cache.IDataSerializer>(), generator);

                case Devart.SytaTor.Compare.ReportType.Htm:
                    return new Devart.SytaTor.Compare.Report.SqlDataComparisonHtmlReportRenderer(options, (Devart.SytaTor.Compare.DataComparison)Comparison, Container.Resolve<Devart.SytaTor.Compare.Cache.IDataSerializer>(), generator);

                case Devart.SytaTor.Compare.ReportType.Csv:
                    return new Devart.SytaTor.Compare.Report.SqlDataComparisonCsvReportRenderer(options, (Devart.SytaTor.Compare.DataComparison)Comparison, Container.Resolve<Devart.SytaTor.Compare.Cache.IDataSerializer>(), generator);

                default:
                    return base.CreateRenderer(options);
            }
        }

        protected override Devart.SytaTor.IDataConnectionSupport CreateConnection(Devart.SytaTor.IDataConnectionModel dataConnectionModel)
        {
            if (Document != null)
                Devart.Shell.Common.Tracer.WriteInfoLine("{0} (ComparisonControl): Creating connection.", ((Devart.Shell.Common.Document.Document)Document).Name);
            Devart.SytaTor.IDataConnection connection = Devart.SytaTor.DataConnectionUtils.CreateDocumentConnection(dataConnectionModel, ((Devart.Shell.Common.Document.Document)Document).Name, Devart.SytaTor.ConnectionCreationOptions.Database);
            // A null connection becomes an OperationCanceledException, so callers see a
            // cancellation.
            if (connection == null)
                throw new System.OperationCanceledException();
            return connection.ConnectionSupport;
        }

        protected override void OnDirectionChanged()
        {
            base.OnDirectionChanged();
            ((Devart.SytaTor.Compare.SqlDataComparison)Comparison).OnDirectionChanged();
        }

        protected override void OpenEditor(Devart.SytaTor.SynchronizeType type)
        {
            Devart.SytaTor.SqlCompareDocumentOptionGroup o = (Devart.SytaTor.SqlCompareDocumentOptionGroup)Devart.Shell.ServiceManager.Options.GetOptionGroup("SqlServerDataCompareDocument");
            // The script counts as opened only for single synchronization with OpenScriptInEditor
            // set.
            System.Boolean isScriptOpened = Synchronization.Options.GetValue<Devart.SytaTor.SynchronizeType>("SynchronizeType") == Devart.SytaTor.SynchronizeType.Single && Synchronization.Options.GetValue<System.Boolean>("OpenScriptInEditor");
            // Batch synchronization, or an opened script with the built-in editor type, uses the
            // base editor. For example, Single with OpenScriptInEditor and an external editor type
            // goes to IMsSms, while Single without OpenScriptInEditor opens nothing.
            if (type == Devart.SytaTor.SynchronizeType.Batch || (isScriptOpened && o.EditorType == Devart.SytaTor.Common.SqlServer.MsSms.EditorType.BuiltIn))
            {
                base.OpenEditor(type);
                return;
            }

            if (isScriptOpened)
            {
                try
                {
                    Container.Resolve<Devart.SytaTor.Common.SqlServer.MsSms.IMsSms>().Open(o.EditorType, Synchronization.GetSynchronizationFileName(), (Comparison.TargetProvider as Devart.SytaTor.IDatabaseMetadataProvider)?.ConnectionSupport);
                }
                catch (System.Exception e)
                {
                    // Errors from the external editor go to the shell's exception handler instead
                    // of escaping OpenEditor.
                    Devart.Shell.ServiceManager.HandleException(this, e);
                }
            }
        }
    }
}
