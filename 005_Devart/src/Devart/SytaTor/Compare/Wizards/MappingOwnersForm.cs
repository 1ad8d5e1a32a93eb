using System.Windows.Forms;
using Devart.SytaTor.Compare.UI;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The schema mapping dialog of a comparison's mapping page: OK writes the rows of its
	/// mapping control to the schema mapping (whose MappingChanged has the tables paired again).
	/// </summary>
	public class MappingOwnersForm : Form
	{
		private readonly Button okButton;
		private SchemaMappingOwnersControl mappingControl;

		public MappingOwnersForm()
		{
			Text = "Schema Mapping";
			Name = "MappingOwnersForm";
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new System.Drawing.Size(420, 300);
			okButton = new Button { Name = "btOK", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
			okButton.Click += delegate { mappingControl.AcceptChanges(); };
			Controls.Add(okButton);
			AcceptButton = okButton;
		}

		/// <summary>
		/// The help topic of the dialog.
		/// </summary>
		public string HelpKeyword { get; private set; }

		/// <summary>
		/// Shows the mapping in the control.
		/// </summary>
		public void Initialize(object comparison, SchemaMapping schemaMapping, SchemaMappingOwnersControl control, string helpKeyword)
		{
			mappingControl = control;
			mappingControl.Name = "mappingControl";
			mappingControl.Dock = DockStyle.Fill;
			mappingControl.SchemaMapping = schemaMapping;
			HelpKeyword = helpKeyword;
			Controls.Add(mappingControl);
			mappingControl.BringToFront();
		}
	}
}
