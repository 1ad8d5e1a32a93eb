/*
 * Supplies the snapshot-specific parts of a command-line settings editor. Its generator type is
 * Snapshot, its command text generator is built from the same parameters the base receives, and it
 * adds descriptions for the connection, database, file, compress and decrypt attributes.
 */
using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	/// <summary>
	/// The command-line settings editor model of a snapshot export; a provider writes the command
	/// text with commandLineGenerator.
	/// </summary>
	public abstract class SnapshotCmdEditorModel : CmdEditorBuilderModel
	{
		protected readonly SnapshotCommandLineGenerator commandLineGenerator;

		protected SnapshotCmdEditorModel(IIocContainer container, SnapshotCommandLineParameters parameters)
			: base(container, parameters)
		{
			commandLineGenerator = new SnapshotCommandLineGenerator(parameters);
		}

		public override string GetGeneratorType()
		{
			return "Snapshot";
		}

		protected override void InitializeDescriptions()
		{
			// The base descriptions are set first, so an entry set here replaces any base text
			// under the same key.
			base.InitializeDescriptions();
			attributeDescriptions["connection"] = "The connection string of the database the snapshot is made of.";
			attributeDescriptions["database"] = "The database the snapshot is made of.";
			attributeDescriptions["file"] = "The snapshot file written.";
			attributeDescriptions["compress"] = "Compresses the snapshot file.";
			attributeDescriptions["decrypt"] = "Decrypts encrypted objects into the snapshot.";
		}
	}
}
