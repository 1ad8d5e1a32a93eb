/*
 * Builds the snapshot command-line text. The argument list starts with "snapshot", and the
 * compress and decrypt enabled states are copied back into the parameters. The selected attribute
 * names are then appended and the list goes to the command-line generator.
 */
using Devart.SytaTor.Compare;
using Devart.SytaTor.Compare.CommandLineSettingsEditor;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using System.Collections.Generic;
using System.Linq;


namespace App.SqlCompare
{
    internal class SnapshotCmdEditorModelImpl : SnapshotCmdEditorModel
    {
        public SnapshotCmdEditorModelImpl(IIocContainer container, SnapshotCommandLineParameters parameters)
            : base(container, parameters)
        {
        }

        public override string GetCmdText()
        {
            List<string> args = new List<string>();

            args.Add("snapshot");

            (this.Parameters as SnapshotCommandLineParameters).NeedCompress = this.AttributesToEnabledStatus["compress"];
            (this.Parameters as SnapshotCommandLineParameters).NeedDecrypt = this.AttributesToEnabledStatus["decrypt"];

            // Enabled attributes are listed, and compress and decrypt always are, in the
            // collection's order. If everything is disabled, the list is still "snapshot",
            // "compress", "decrypt".
            args.AddRange(this.AttributesToEnabledStatus
                .Where(el => el.Value ||
                el.Key == "compress" ||
                el.Key == "decrypt"
                )
                .Select(x => x.Key));

            return this.commandLineGenerator.GetCommandLineText(args);
        }
    }
}
