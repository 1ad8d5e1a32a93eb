/*
 * Specializes the shared data comparison control for SQL Server. It closes virtual-database
 * providers on disposal and turns one oversized-value error into a message for server targets. It
 * limits reports to HTML, XLS and CSV, built by SQL renderers that share a string-quoting DML
 * generator. It also opens document connections and can open generated scripts in an external
 * editor.
 */
using System;
using System.Windows.Forms;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Cache;
using Devart.SytaTor.Compare.Report;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Common.OptionGroup;

namespace App.SqlCompare
{

internal class SqlDataComparisonControl : DataComparisonControl
{
    public SqlDataComparisonControl(IIocContainer container) : base(container)
    {
    }

    protected override void Dispose(bool disposing)
    {
        // Only providers of type VirtualDatabase are closed here; other storage types are left
        // alone before base disposal runs.
        if (disposing && Comparison != null)
        {
            if (Comparison.SourceProvider != null && 
                Comparison.SourceProvider.Type == StorageTypes.VirtualDatabase)
                Comparison.SourceProvider.Close();
            
            if (Comparison.TargetProvider != null &&
                Comparison.TargetProvider.Type == StorageTypes.VirtualDatabase)
                Comparison.TargetProvider.Close();
        }

        base.Dispose(disposing);
    }

    protected override bool HandleException(object sender, Exception ex)
    {
        Tracer.WriteException(ex);

        // Non-server targets, or servers whose ServerVersionNumber is below 9 * 1000000, skip the
        // oversized-value check and get the base handling.
        if (Comparison.TargetProvider.Type != StorageTypes.Server || (Comparison.TargetProvider.ServerInformation.ServerVersionNumber < 9 * 1000000))
            return base.HandleException(sender, ex);

        // Only an OutOfMemoryException whose Data holds TooLargeBlobException set to true gets the
        // message. A missing key, or a value that is not a bool (the as cast gives null), falls
        // through to the base handler.
        if (ex is OutOfMemoryException && ex.Data.Contains("TooLargeBlobException") &&
            ex.Data["TooLargeBlobException"] as bool? == true)
        {
            ServiceManager.Messages.ShowError(this, SqlCompareSR.TooLargeValueError);
            return true;
        }

        return base.HandleException(sender, ex);
    }

    protected override ComparisonReportOptionGroup CraeteComaprisonReportOptions()
    {
        var options = base.CraeteComaprisonReportOptions();
        // Replaces whatever the base enabled with exactly these three types, the ones
        // CreateRenderer builds SQL renderers for.
        options.EnabledReports = ReportType.HTML | ReportType.XLS | ReportType.CSV;
        return options;
    }

    protected override IReportRenderer CreateRenderer(ComparisonReportOptionGroup options)
    {
        var dml = Container.Resolve<IDmlGenerator>();

        // The option is registered with a false default and then set to true, so the generator
        // given to every SQL renderer wraps string values in quotes.
        var dmlOptions = new SimpleOptionGroup();
        dmlOptions.AddOption("WrapStringsWithQuates", false);
        dmlOptions.SetValue("WrapStringsWithQuates", true);
        dml.Options = dmlOptions;

        // Each SQL renderer gets the comparison cast to DataComparison, a newly resolved data
        // serializer and the configured generator; other report types fall back to the base
        // renderer.
        switch (options.ReportType)
        {
            case ReportType.XLS:
                return new SqlDataComparisonXlsReportRenderer(options,
                    (DataComparison)Comparison, Container.Resolve<IDataSerializer>(), dml);

            case ReportType.HTML:
                return new SqlDataComparisonHtmlReportRenderer(options, (DataComparison)Comparison,
                    Container.Resolve<IDataSerializer>(), dml);

            case ReportType.CSV:
                return new SqlDataComparisonCsvReportRenderer(options,
                    (DataComparison)Comparison, Container.Resolve<IDataSerializer>(), dml);

            default:
                return base.CreateRenderer(options);
        }
    }

    protected override IDataConnectionSupport CreateConnection(IDataConnectionModel connectionModel)
    {
        if (Document != null)
            Tracer.WriteInfoLine("{0} (ComparisonControl): Creating connection.", ((Devart.Shell.Common.Document.Document)Document).Name);

        var connection = DataConnectionUtils.CreateDocumentConnection(connectionModel, ((Devart.Shell.Common.Document.Document)Document).Name, ConnectionCreationOptions.DocumentConnection | ConnectionCreationOptions.AutoConnect);
        if(connection != null)
            return connection.ConnectionSupport;
        
        // A null result from the document connection helper surfaces as OperationCanceledException
        // instead of a null return.
        throw new OperationCanceledException();
    }

    protected override void OnDirectionChanged()
    {
        // The base runs first, then the SQL comparison is told of the new direction.
        base.OnDirectionChanged();
        ((SqlDataComparison) Comparison).OnDirectionChanged();
    }

    protected override void OpenEditor(SynchronizeType synchronizeType)
    {
        var options = (SqlCompareDocumentOptionGroup)ServiceManager.Options.GetOptionGroup("SqlServerDataCompareDocument");

        // True only when synchronization produces a script and OpenScriptInEditor is on.
        var opennInEditor = Synchronization.Options.GetValue<SynchronizeType>("SynchronizeType") == SynchronizeType.Script &&
                            Synchronization.Options.GetValue<bool>("OpenScriptInEditor");

        if (synchronizeType == SynchronizeType.Synchronize || !opennInEditor ||  options.EditorType == EditorType.Internal)
        {
            //we should not try to open Script file in editor in next cases
            // 1. We performed synchronization - temporary file is already deleted by SAC
            // 2. User did not ask to open script in editor (by Setting OpenScriptInEditor.)
            // 3. User explicitly asked not to open script in editor. (by setting SqlScriptEditor option to None). 
            base.OpenEditor(synchronizeType);
        }
        else if (opennInEditor)
        {
            try
            {
                // Opens the file named by SynchronizationFileName in the chosen editor against the
                // target provider; failures go to the shell's exception handler instead of
                // propagating.
                SsmsEditorLauncher.LaunchEditor(options.EditorType, (string) Synchronization.Options.GetValue("SynchronizationFileName"), Comparison.TargetProvider);
            }
            catch (Exception ex)
            {
                ServiceManager.HandleException(this, ex);
            }
        }
    }
}

}
