/*
 * A fixed-size dialog that edits a SourceControlDocumentOptions object in place. Setting Options
 * copies its database folder and the listed comparison flags into the text box and checklist.
 * Pressing OK copies them back into the same object before the dialog closes, while Cancel leaves
 * the object untouched, so a caller reads the changes from the object it passed in.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Devart.SytaTor.SourceControl.Views
{
    /// <summary>
    /// The options of a source-control document: the scripts folder of the database and the
    /// comparison options source control lets the user change, those its comparison reads.
    /// </summary>
    internal class SourceControlDocumentOptionsForm : Form
    {
        /// <summary>
        /// The checklist items are these names in this order, so item i always stands for
        /// SchemaOptions[i] in both the setter and Save. Adding a name here adds a row together
        /// with its load and save.
        /// </summary>
        private static readonly string[] SchemaOptions = { "IgnoreComments" };

        private readonly TextBox databaseFolder;
        private readonly CheckedListBox schemaOptions;
        private SourceControlDocumentOptions options;

        public SourceControlDocumentOptionsForm()
        {
            Text = "Source Control Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(420, 260);
            Controls.Add(new Label { Text = "Database scripts folder:", Location = new Point(12, 14), AutoSize = true });
            databaseFolder = new TextBox { Name = "databaseFolder", Location = new Point(12, 34), Width = 396 };
            schemaOptions = new CheckedListBox { Name = "schemaOptions", Location = new Point(12, 66), Size = new Size(396, 140) };
            foreach (string option in SchemaOptions)
                schemaOptions.Items.Add(option);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(252, 222) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(333, 222) };
            // Save runs on the click, before the OK DialogResult closes the form. Cancel has no
            // handler and so changes nothing.
            ok.Click += delegate { Save(); };
            Controls.AddRange(new Control[] { databaseFolder, schemaOptions, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public SourceControlDocumentOptions Options
        {
            get { return options; }
            set
            {
                options = value;
                // A null value clears the folder and unchecks every row.
                databaseFolder.Text = value != null ? value.DatabaseFolderPath : null;
                for (int i = 0; i < SchemaOptions.Length; i++)
                    schemaOptions.SetItemChecked(i, value != null && value.SchemaComparisonOptions.GetValue<bool>(SchemaOptions[i]));
            }
        }

        private void Save()
        {
            // Without options set there is nothing to write into, and OK only closes the dialog.
            if (options == null)
                return;
            // An empty box is stored as null rather than as an empty path.
            options.DatabaseFolderPath = string.IsNullOrEmpty(databaseFolder.Text) ? null : databaseFolder.Text;
            for (int i = 0; i < SchemaOptions.Length; i++)
                options.SchemaComparisonOptions.SetValue(SchemaOptions[i], schemaOptions.GetItemChecked(i));
        }
    }
}
