/*
 * Builds the snapshot command-line text for SQL Server. It first copies the compress and decrypt
 * switch states onto the parameters object, then hands the chosen attribute names to the
 * command-line generator.
 */
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable disable
namespace Devart.SytaTor.Compare.UI.SqlServer
{
  internal class SqlSnapshotCmdEditorModel : SnapshotCmdEditorModel
  {
    public SqlSnapshotCmdEditorModel(Devart.Shell.IIocContainer iocContainer, SnapshotCommandLineParameters data)
      : base(iocContainer, data)
    {
    }

    public override string GetCmdText()
    {
      List<string> commandLineParameters = new List<string>();
      commandLineParameters.Add("snapshot");
      ((SnapshotCommandLineParameters) this.Parameters).NeedCompress = this.AttributesToEnabledStatus["compress"];
      ((SnapshotCommandLineParameters) this.Parameters).NeedDecrypt = this.AttributesToEnabledStatus["decrypt"];
      // Includes every attribute whose status is true, and always includes compress and decrypt
      // whatever their status, in enumeration order. For example, a=true, b=false, compress=false,
      // decrypt=true gives snapshot, a, compress, decrypt.
      commandLineParameters.AddRange(this.AttributesToEnabledStatus.Where<KeyValuePair<string, bool>>((Func<KeyValuePair<string, bool>, bool>) (el => el.Value || el.Key == "compress" || el.Key == "decrypt")).Select<KeyValuePair<string, bool>, string>((Func<KeyValuePair<string, bool>, string>) (el => el.Key)));
      return ((BaseCommandLineGenerator) this.commandLineGenerator).GetCommandLineText(commandLineParameters);
    }
  }
}
