/*
 * Specializes the schema comparison grid for SQL Server comparisons: it swaps in its own grid view
 * type, limits reports to four formats with a SQL-specific renderer for each, and changes how DDL
 * previews and synchronization editors open. Row state is kept in step from three entry points
 * (AddRow, SetIncludeInScript and the grid's CheckChanged event), and each of them runs
 * UpdateDatabaseDependentRows and then UpdateHistoryTableInclusion. The isDatabaseIncluded field
 * is set whenever the Database row is processed. While it is false, rows whose object type the
 * target does not support are grayed, blocked from editing and unchecked. A ShowTableMapping
 * command opens the comparison wizard on a copy of the current comparison.
 */
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.Report;
using Devart.SytaTor.Compare.Wizards;
using Devart.SytaTor.DbObjects;
using Devart.SytaTor.DbObjects.SqlServer;
using Devart.SytaTor.Resources;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using Devart.Shell.Core;
using Devart.Shell.Core.Interfaces.Services.Command;
using Devart.Shell.Wizards;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Forms;

namespace App.SqlCompare
{
  internal class SqlSchemaCompareControl : SchemaComparisonControl
  {
    /// <summary>
    /// Holds the IncludeInScript state of the Database object as last seen by
    /// UpdateDatabaseDependentRows. It starts false, so until a Database row is processed, types
    /// the target does not support are treated as blocked.
    /// </summary>
    private bool isDatabaseIncluded;

    public SqlSchemaCompareControl(IIocContainer container)
      : base(container)
    {
      // All three handlers rely on IsUnsupportedByTarget. RowCellStyle grays such rows,
      // ShowingEditor stops their check box being edited, and CheckChanged reapplies the database
      // and history-table rules after a toggle.
      this.mainView.RowCellStyle += new RowCellStyleEventHandler(this.MainView_RowCellStyle);
      this.mainView.CheckChanged += new EventHandler<CheckChangedEventArgs>(this.MainView_CheckChanged);
      this.mainView.ShowingEditor += new CancelEventHandler(this.MainView_ShowingEditor);
    }

    protected override Type MainViewType
    {
      get
      {
        return typeof (SqlSchemaCompareGridView);
      }
    }

    protected override ComparisonReportOptionGroup CraeteComaprisonReportOptions()
    {
      ComparisonReportOptionGroup comaprisonReportOptions = base.CraeteComaprisonReportOptions();
      // CreateRenderer handles exactly these four formats and defers any other type to the base.
      comaprisonReportOptions.EnabledReports = ReportType.Html | ReportType.Xls | ReportType.Xml | ReportType.XmlForExcel;
      return comaprisonReportOptions;
    }

    protected override IReportRenderer CreateRenderer(
      ComparisonReportOptionGroup reportOption)
    {
      switch (reportOption.ReportType)
      {
        case ReportType.Html:
          // Html and Xml renderers also receive the synchronization so they can include script
          // details, and Html additionally gets the container. The Xls and XmlForExcel renderers
          // work from the comparison alone.
          return (IReportRenderer) new SchemaComparisonHtmlReportRenderer(reportOption, (SchemaComparison) (SqlSchemaComparison) this.Comparison, (SchemaSynchronization) this.Synchronization, this.Container);
        case ReportType.Xls:
          return (IReportRenderer) new SqlSchemaComparisonXlsReportRenderer(reportOption, (SchemaComparison) this.Comparison);
        case ReportType.Xml:
          return (IReportRenderer) new SqlSchemaComparisonXmlReportRenderer(reportOption, (SchemaComparison) this.Comparison, (SchemaSynchronization) this.Synchronization);
        case ReportType.XmlForExcel:
          return (IReportRenderer) new SqlSchemaComparisonXmlForExcelReportRenderer(reportOption, (SchemaComparison) this.Comparison);
        default:
          return base.CreateRenderer(reportOption);
      }
    }

    protected override DataRow AddRow(SchemaComparisonObject scrObj)
    {
      // Objects not meant for the grid get no row (null result). For shown objects, the database
      // and history-table rules run before the base adds the row.
      if (!(scrObj as SqlSchemaComparisonObject).IsShowInControl)
        return (DataRow) null;
      this.UpdateDatabaseDependentRows(scrObj);
      this.UpdateHistoryTableInclusion(scrObj);
      return base.AddRow(scrObj);
    }

    protected override void SetIncludeInScript(int rowIndex, bool include, bool isChanging)
    {
      base.SetIncludeInScript(rowIndex, include, isChanging);
      // The base has already stored the new flag, so the cascades read the updated IncludeInScript
      // of the row's object.
      this.UpdateDatabaseDependentRows((SchemaComparisonObject) this.mainView.GetDataRow(rowIndex)["Object"]);
      this.UpdateHistoryTableInclusion((SchemaComparisonObject) this.mainView.GetDataRow(rowIndex)["Object"]);
    }

    protected override string GetDdlText(SchemaComparisonObject comparisonObject, bool isSource)
    {
      // The comparison's option group is changed in place for the preview. The previous values are
      // captured first so the finally block can restore them even if the base throws.
      IOptionGroup options = this.Comparison.Options;
      bool synchronizeAsmViaFiles = (bool) options.GetValue("SynchronizeAsmViaFiles");
      options.SetValue("SynchronizeAsmViaFiles", (object) false);
      bool checkInconsistency = (bool) options.GetValue("CheckInconsistency");
      options.SetValue("CheckInconsistency", (object) true);
      bool addWithEncryption = (bool) options.GetValue("AddWithEncryption");
      options.SetValue("AddWithEncryption", (object) false);
      try
      {
        return base.GetDdlText(comparisonObject, isSource);
      }
      finally
      {
        options.SetValue("SynchronizeAsmViaFiles", (object) synchronizeAsmViaFiles);
        options.SetValue("CheckInconsistency", (object) checkInconsistency);
        options.SetValue("AddWithEncryption", (object) addWithEncryption);
      }
    }

    /// <summary>
    /// Sync mode, or Script mode with OpenScriptInEditor and the internal editor, uses the base
    /// editor. Script mode with an external editor type launches that editor on the synchronization
    /// file against the target provider. Script mode without OpenScriptInEditor opens nothing.
    /// </summary>
    protected override void OpenEditor(SynchronizeType syncType)
    {
      SqlCompareDocumentOptionGroup optionGroup = (SqlCompareDocumentOptionGroup) ServiceManager.Options.GetOptionGroup("SqlServerSchemaCompareDocument");
      bool flag = (SynchronizeType) this.Synchronization.Options.GetValue("SynchronizeType") == SynchronizeType.Script && (bool) this.Synchronization.Options.GetValue("OpenScriptInEditor");
      if ((SynchronizeType) this.Synchronization.Options.GetValue("SynchronizeType") == SynchronizeType.Sync || flag && optionGroup.EditorType == EditorType.Internal)
      {
        base.OpenEditor(syncType);
      }
      else
      {
        if (!flag)
          return;
        try
        {
          SsmsEditorLauncher.LaunchEditor(optionGroup.EditorType, (string) this.Synchronization.Options.GetValue("SynchronizationFileName"), this.Comparison.TargetProvider);
        }
        catch (Exception ex)
        {
          // A launch failure is reported through the shell's exception handler instead of
          // propagating out of the synchronization flow.
          ServiceManager.HandleException((object) this, ex);
        }
      }
    }

    protected override void OnAfterOpeningEditor(IDocument document)
    {
      base.OnAfterOpeningEditor(document);
      if (document == null || this.Synchronization == null)
        return;
      // Each synchronization warning is attached to the opened document as an error at a zero
      // span, that is at the start of the text. The error list is then shown without taking focus.
      ICollection<WarningInfo> warningList = this.Synchronization.GetWarningList((TypesCompatibility) null);
      if (warningList == null || warningList.Count <= 0)
        return;
      foreach (WarningInfo warningInfo in (IEnumerable<WarningInfo>) warningList)
        (document as IErrorProvider).AddError(warningInfo.Category, warningInfo.Description, document.Moniker, (object) new Devart.Shell.TextSpan(0, 0, 0, 0));
      ServiceManager.ErrorList.Window.ShowNoActivate();
    }

    protected override void RegisterCommandHandlers()
    {
      base.RegisterCommandHandlers();
      // Registers the execute and status handlers for the ShowTableMapping command in the
      // DocumentCompare group.
      this.RegisterCommandHandlers("ShowTableMapping", "DocumentCompare", new CommandHandler(this.OnShowTableMapping), new CommandHandler(this.OnShowTableMappingStatus));
    }

    /// <summary>
    /// Only the Database object triggers this. Every other visible row is enabled when its type is
    /// supported by the target or the database is included. For example, if Database is unchecked
    /// and TargetSupportedObjects lacks "Assembly", an assembly row is unchecked and disabled;
    /// rechecking Database re-enables it but leaves it unchecked.
    /// </summary>
    private void UpdateDatabaseDependentRows(SchemaComparisonObject comparisonObject)
    {
      if (comparisonObject.ObjectType != "Database")
        return;
      // The field must be set before the loop because IsUnsupportedByTarget reads it for each row.
      this.isDatabaseIncluded = comparisonObject.IncludeInScript;
      for (int rowHandle = 0; rowHandle < this.mainView.RowCount; ++rowHandle)
      {
        // The loop counts visible row positions, so each one is converted to a row handle before
        // its data is fetched.
        DataRow dataRow = this.mainView.GetDataRow(this.mainView.GetRowHandle(rowHandle));
        SqlSchemaComparisonObject otherObject = dataRow != null ? dataRow["Object"] as SqlSchemaComparisonObject : (SqlSchemaComparisonObject) null;
        if (otherObject != null && otherObject != comparisonObject)
        {
          bool enabled = !this.IsUnsupportedByTarget(dataRow);
          if (!this.isDatabaseIncluded && !enabled)
            otherObject.IncludeInScript = false;
          otherObject.SetEnabled(enabled);
        }
      }
    }

    private void MainView_ShowingEditor(object sender, CancelEventArgs e)
    {
      // Cancelling here keeps the user from rechecking a row the target cannot accept.
      e.Cancel = this.IsUnsupportedByTarget(this.mainView.GetDataRow(this.mainView.FocusedRowHandle));
    }

    /// <summary>
    /// Returns true only when the database is excluded, a row and comparison exist, and the row's
    /// type is neither "Database" nor in the target's supported set. A null row gives false.
    /// </summary>
    private bool IsUnsupportedByTarget(DataRow row)
    {
      if (!this.isDatabaseIncluded && row != null && this.Comparison != null)
      {
        string supportedType = (string) row["ObjectType"];
        if (supportedType != "Database" && !((SqlSchemaComparison) this.Comparison).TargetSupportedObjects.Contains(supportedType))
          return true;
      }
      return false;
    }

    private void MainView_CheckChanged(object sender, CheckChangedEventArgs e)
    {
      // e.RowIndex is a position and has to be mapped to a handle. Rows without data are ignored.
      DataRow dataRow = this.mainView.GetDataRow(this.mainView.GetRowHandle(e.RowIndex));
      if (dataRow == null)
        return;
      this.UpdateDatabaseDependentRows(dataRow["Object"] as SchemaComparisonObject);
      this.UpdateHistoryTableInclusion(dataRow["Object"] as SchemaComparisonObject);
    }

    /// <summary>
    /// For a system-versioned table, updates the comparison object of its history table. Both
    /// objects are found in the synchronization's list by reference to the same SqlTable instance.
    /// </summary>
    private void UpdateHistoryTableInclusion(SchemaComparisonObject comparisonObject)
    {
      if (comparisonObject == null || comparisonObject.ObjectType != "Table")
        return;
      SqlTable sqlTable = (SqlTable) null;
      // Picks the side that describes the change. SourceOnly and Different use the source,
      // TargetOnly uses the target, and Equal uses the source if it is system-versioned and
      // otherwise the target.
      if (comparisonObject.State == ComparisonState.SourceOnly || comparisonObject.State == ComparisonState.Different)
        sqlTable = comparisonObject.Source as SqlTable;
      else if (comparisonObject.State == ComparisonState.TargetOnly)
        sqlTable = comparisonObject.Target as SqlTable;
      else if (comparisonObject.State == ComparisonState.Equal)
        sqlTable = !(comparisonObject.Source as SqlTable).IsSystemVersioning ? comparisonObject.Target as SqlTable : comparisonObject.Source as SqlTable;
      if (sqlTable == null || !sqlTable.IsSystemVersioning)
        return;
      SqlTable historyTable = sqlTable.HistoryTable;
      foreach (SchemaComparisonObject historyObject in (IEnumerable<SchemaComparisonObject>) this.Synchronization.ComparisonObjects)
      {
        if (historyObject != null && !(historyObject.ObjectType != "Table") && comparisonObject != historyObject && (historyObject.Source != null && historyObject.Source == (IDbObject) historyTable || historyObject.Target != null && historyObject.Target == (IDbObject) historyTable))
        {
          // A history table present only in the source is taken out of the script and is not
          // marked as a dependency.
          if (historyObject.State == ComparisonState.SourceOnly)
          {
            historyObject.IncludeInScript = false;
            historyObject.IncludedAsDependency = false;
          }
          else if (historyObject.State == ComparisonState.TargetOnly || historyObject.State == ComparisonState.Equal)
          {
            // A table typed as a system-versioned history table is included as far as
            // CanIncludeInScript allows. Otherwise it follows the parent's include flag.
            if (historyTable != null && historyTable.TemporalType == VersionedTemporalTableType.SystemVersionedHistoryTable)
              historyObject.IncludeInScript = historyObject.CanIncludeInScript;
            else
              historyObject.IncludeInScript = comparisonObject.IncludeInScript;
          }
          else if (historyObject.State == ComparisonState.Different)
          {
            if (comparisonObject.State == ComparisonState.Different && comparisonObject.Difference.RebuildType == RebuildType.HistoryTableDelete)
            {
              // With a HistoryTableDelete rebuild, excluding the parent also unchecks the history
              // table.
              if (!comparisonObject.IncludeInScript)
                historyObject.IncludeInScript = historyObject.IncludedAsDependency = comparisonObject.IncludeInScript;
              else
                historyObject.IncludedAsDependency = comparisonObject.IncludeInScript;
            }
            // Whenever the parent is Different, this sets the dependency mark to the parent's
            // IncludeInScript, so the branch above lastingly affects only IncludeInScript.
            if (comparisonObject.State == ComparisonState.Different)
              historyObject.IncludedAsDependency = comparisonObject.IncludeInScript;
          }
        }
      }
    }

    private void MainView_RowCellStyle(object sender, RowCellStyleEventArgs e)
    {
      if (!this.IsUnsupportedByTarget(this.mainView.GetDataRow(e.RowHandle)))
        return;
      // Unsupported rows keep their data but are drawn in the skin's gray text color.
      e.Appearance.ForeColor = ServiceManager.VisualStyle.GetColor(SkinColors.GrayTextColor);
    }

    private void ChangeComparisonProperties(SchemaComparisonObject cmpObject)
    {
      if (this.Document != null)
        Tracer.WriteInfoLine("{0} (DataComparisonControl): Change properties.", (object) this.Document.Name);
      // The wizard resolved from the container is expected to be a SchemaComparisonWizard, because
      // its controller and properties are used directly.
      SchemaComparisonWizard schemaComparisonWizard = Devart.Shell.IocContainerExtentions.Resolve<ISchemaComparisonWizard>(this.Container) as SchemaComparisonWizard;
      SchemaComparisonWizardController controller = schemaComparisonWizard.Controller;
      if (this.Comparison != null && (this.Comparison.SourceProvider ?? this.Comparison.TargetProvider) != null)
      {
        SchemaComparison instance = Devart.Shell.IocContainerExtentions.Resolve<ISchemaComparison>(this.Container) as SchemaComparison;
        // The wizard receives a fresh comparison filled by CopyTo rather than the live one.
        this.Comparison.CopyTo((DatabaseComparison<SchemaComparisonObject>) instance);
        schemaComparisonWizard.SchemaComparison = (SchemaComparison) instance;
        if (!this.ConnectionChanged)
        {
          // When the connection is unchanged, an empty grid asks the wizard for an Equal operation
          // and a filled grid asks for none. A cancelled comparison with no results also adds
          // Source.
          if (this.gridContent.Rows.Count == 0)
            controller.CompareOperations = CompareOperationType.Equal;
          else
            controller.CompareOperations = CompareOperationType.None;
        }
        if (this.Comparison.IsCancelRequested && (this.Comparison.Result.ComparisonObjects == null || this.Comparison.Result.ComparisonObjects.Count == 0))
          controller.CompareOperations |= CompareOperationType.Source;
      }
      schemaComparisonWizard.SetProperty("SelectedObject", (object) cmpObject);
      schemaComparisonWizard.Document = this.Document;
      // Returns unless the wizard was cancelled while the grid is empty, in which case the empty
      // placeholder is shown.
      if (schemaComparisonWizard.Execute().State != WizardResultState.Cancel || this.gridContent.Rows.Count != 0)
        return;
      this.ShowEmptyControl(true, false);
    }

    private void OnShowTableMappingStatus(ICommand command, ref CommandStatus status, object args)
    {
      // The command is visible only when neither provider is Sdf or SqlAzure. A missing provider
      // does not hide it.
      command.Visible = (this.Comparison.SourceProvider == null || this.Comparison.SourceProvider.Type != StorageTypes.Sdf && this.Comparison.SourceProvider.Type != StorageTypes.SqlAzure) && (this.Comparison.TargetProvider == null || this.Comparison.TargetProvider.Type != StorageTypes.Sdf && this.Comparison.TargetProvider.Type != StorageTypes.SqlAzure);
    }

    private void OnShowTableMapping(ICommand command, ref CommandStatus status, object args)
    {
      try
      {
        // The flag stays set while the wizard runs, and the finally block clears it even if the
        // wizard throws.
        this.isChangingProprties = true;
        DataRow focusedDataRow = this.mainView.GetFocusedDataRow();
        SchemaComparisonObject cmpObject = focusedDataRow == null ? (SchemaComparisonObject) null : focusedDataRow["Object"] as SchemaComparisonObject;
        this.ChangeComparisonProperties(cmpObject);
      }
      finally
      {
        this.isChangingProprties = false;
      }
    }
  }
}
