using System;
using System.Windows.Forms;

namespace Devart.SytaTor.Compare.UI
{
	/// <summary>
	/// The band above a comparison's page or document that names its source and its target.
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the comparison's objects.</typeparam>
	public class ComparisonControlTopPanel<TComparisonObject> : UserControl
		where TComparisonObject : class, IComparisonObject
	{
		private readonly Label sourceLabel;
		private readonly Label targetLabel;
		private readonly Button changeDirectionButton;
		private IStorageRoutine comparison;
		private float rightLeftIndent;

		public ComparisonControlTopPanel()
		{
			TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 1, AutoSize = true };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			sourceLabel = new Label { Name = "lbSource", AutoSize = true, Anchor = AnchorStyles.Left };
			changeDirectionButton = new Button { Name = "btChangeDirection", Text = "<->", AutoSize = true };
			targetLabel = new Label { Name = "lbTarget", AutoSize = true, Anchor = AnchorStyles.Left };
			layout.Controls.Add(sourceLabel, 0, 0);
			layout.Controls.Add(changeDirectionButton, 1, 0);
			layout.Controls.Add(targetLabel, 2, 0);
			Controls.Add(layout);
			Height = 32;
		}

		/// <summary>
		/// The comparison whose sides are named.
		/// </summary>
		public IStorageRoutine Comparison
		{
			get { return comparison; }
			set
			{
				comparison = value;
				UpdateCaptions();
			}
		}

		/// <summary>
		/// Whether the button that swaps the source and the target is enabled.
		/// </summary>
		public bool ChangeDirectionEnabled
		{
			get { return changeDirectionButton.Enabled; }
			set { changeDirectionButton.Enabled = value; }
		}

		/// <summary>
		/// The space left and right of the band, in pixels.
		/// </summary>
		public float RightLeftIndent
		{
			get { return rightLeftIndent; }
			set
			{
				rightLeftIndent = value;
				Padding = new Padding((int)value, 0, (int)value, 0);
			}
		}

		/// <summary>
		/// The text of the source label.
		/// </summary>
		public string SourceText
		{
			get { return sourceLabel.Text; }
		}

		/// <summary>
		/// The text of the target label.
		/// </summary>
		public string TargetText
		{
			get { return targetLabel.Text; }
		}

		protected override void OnVisibleChanged(EventArgs e)
		{
			base.OnVisibleChanged(e);
			UpdateCaptions();
		}

		/// <summary>
		/// Names each side again from the comparison's providers.
		/// </summary>
		public void UpdateCaptions()
		{
			sourceLabel.Text = "Source: " + Describe(comparison != null ? comparison.SourceProvider : null);
			targetLabel.Text = "Target: " + Describe(comparison != null ? comparison.TargetProvider : null);
		}

		/// <summary>
		/// A database by its server and database, a snapshot by its file, a folder by its path.
		/// </summary>
		public static string Describe(IMetadataProvider provider)
		{
			DatabaseMetadataProvider database = provider as DatabaseMetadataProvider;
			if (database != null)
			{
				return (database.ConnectionSupport != null ? database.ConnectionSupport.ServerIdentity + "." : string.Empty) + database.SchemaName;
			}
			SqlSnapshotMetadataProvider snapshot = provider as SqlSnapshotMetadataProvider;
			if (snapshot != null)
			{
				return snapshot.SnapshotPath;
			}
			ScriptFolderMetadataProvider folder = provider as ScriptFolderMetadataProvider;
			if (folder != null)
			{
				return folder.FolderPath;
			}
			return provider != null ? provider.Type.ToString() : string.Empty;
		}
	}
}
