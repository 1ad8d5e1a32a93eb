/*
 * Keeps NeedDecrypt on the scripts-folder parameters in step with the editor's decrypt status
 * whenever the enabled-attribute list is built.
 */
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using System.Collections.Generic;

#nullable disable
namespace Devart.SytaTor.Compare.UI.SqlServer
{
  internal class SqlScriptsFolderCmdEditorModel : ScriptsFolderCmdEditorModel
  {
    public SqlScriptsFolderCmdEditorModel(Devart.Shell.IIocContainer iocContainer, ScriptsFolderCommandLineParameters data)
      : base(iocContainer, data)
    {
    }

    protected override List<string> GetEnabledAttributes()
    {
      List<string> enabledAttributes = base.GetEnabledAttributes();
      ((ScriptsFolderCommandLineParameters) this.Parameters).NeedDecrypt = this.AttributesToEnabledStatus["decrypt"];
      // "decrypt" is appended only when its status is false. When it is true, the list stays
      // exactly as the base class built it.
      if (!this.AttributesToEnabledStatus["decrypt"])
        enabledAttributes.Add("decrypt");
      return enabledAttributes;
    }
  }
}
