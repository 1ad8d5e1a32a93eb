/*
 * Adds a decrypt attribute to the SQL Server scripts-folder command-line editor. The base
 * attribute list gets one extra entry. The name, value and enabled-state lookups handle "decrypt"
 * themselves and pass every other name to the base class. The decrypt state is read from
 * NeedDecrypt on the builder model's parameters, a property that SqlScriptsFolderCmdEditorModel
 * also writes.
 */
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;
using System.Collections.Generic;

#nullable disable
namespace Devart.SytaTor.Compare.UI.SqlServer
{
  internal class SqlScriptsFolderCmdEditorBuilder : ScriptsFolderCmdEditorBuilder
  {
    public SqlScriptsFolderCmdEditorBuilder(Devart.Shell.IIocContainer iocContainer, ScriptsFolderCommandLineParameters data)
      : base(iocContainer, data)
    {
    }

    protected override IList<CmdAttributeModel> BuildAttributesModel()
    {
      IList<CmdAttributeModel> attributesModel = base.BuildAttributesModel();
      // Inserting at index 2 makes decrypt the third attribute, so the base list must already hold
      // at least two entries for this insert to succeed.
      attributesModel.Insert(2, base.GetAttributeModel("decrypt", (CmdAttributeModel) null, false, true));
      return attributesModel;
    }

    protected override string GetAttributeName(string nameAttribute)
    {
      return nameAttribute == "decrypt" ? Devart.SytaTor.SqlServer.SqlCompareSR.ScriptsfolderCommandLineSettingsEditor_Decrypt : base.GetAttributeName(nameAttribute);
    }

    protected override CmdAttributeValueModel GetAttributeValueModel(string nameAttribute)
    {
      // Decrypt gets a null value model, while every other attribute keeps the one the base class
      // provides.
      return nameAttribute == "decrypt" ? (CmdAttributeValueModel) null : base.GetAttributeValueModel(nameAttribute);
    }

    protected override bool GetAttributeEnabledStatus(string nameAttribute)
    {
      ScriptsFolderCommandLineParameters parameters = (ScriptsFolderCommandLineParameters) base.BuilderModel.Parameters;
      return nameAttribute == "decrypt" ? parameters.NeedDecrypt : base.GetAttributeEnabledStatus(nameAttribute);
    }
  }
}
