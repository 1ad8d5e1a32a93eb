/*
 * Applies the same decrypt extension to the SQL Server snapshot command-line editor. The base
 * attribute list gains a decrypt entry. The value, display-name and enabled-state lookups answer
 * for "decrypt" and pass any other name to the base class.
 */
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;
using System.Collections.Generic;

#nullable disable
namespace Devart.SytaTor.Compare.UI.SqlServer
{
  internal class SqlSnapshotCmdEditorBuilder : SnapshotCmdEditorBuilder
  {
    public SqlSnapshotCmdEditorBuilder(Devart.Shell.IIocContainer iocContainer, SnapshotCommandLineParameters data)
      : base(iocContainer, data)
    {
    }

    protected override IList<CmdAttributeModel> BuildAttributesModel()
    {
      IList<CmdAttributeModel> attributesModel = base.BuildAttributesModel();
      // Inserting at index 2 makes decrypt the third attribute, which requires the base list to
      // contain at least two attributes.
      attributesModel.Insert(2, base.GetAttributeModel("decrypt", (CmdAttributeModel) null, false, true));
      return attributesModel;
    }

    protected override CmdAttributeValueModel GetAttributeValueModel(string nameAttribute)
    {
      return nameAttribute == "decrypt" ? (CmdAttributeValueModel) null : base.GetAttributeValueModel(nameAttribute);
    }

    protected override string GetAttributeName(string nameAttribute)
    {
      return nameAttribute == "decrypt" ? Devart.SytaTor.SqlServer.SqlCompareSR.ScriptsfolderCommandLineSettingsEditor_Decrypt : base.GetAttributeName(nameAttribute);
    }

    protected override bool GetAttributeEnabledStatus(string nameAttribute)
    {
      // The cast assumes the builder model's parameters are SnapshotCommandLineParameters, and it
      // runs for every attribute name. NeedDecrypt is the flag that
      // SqlSnapshotCmdEditorModel.GetCmdText sets.
      SnapshotCommandLineParameters parameters = (SnapshotCommandLineParameters) base.BuilderModel.Parameters;
      return nameAttribute == "decrypt" ? parameters.NeedDecrypt : base.GetAttributeEnabledStatus(nameAttribute);
    }
  }
}
