/*
 * Lays out a fixed two-sided header in code. The source side has a 32-pixel picture and two text
 * lines on the left, and the target side has the same from x 300 on. A small category picture sits
 * on the source picture's lower right corner. The public properties read and write the child
 * controls directly; only the two tool tips are kept in fields. Setting a SuperToolTip shows its
 * text as a plain ToolTip over that side's picture and both of its lines.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace Devart.SytaTor.UI
{
	/// <summary>
	/// The header of a document that joins two sides: the source (two lines, an image, a
	/// category image and a super tool tip) and the target likewise.
	/// </summary>
	public class DocumentTopPanel : UserControl
	{
		private readonly PictureBox sourcePicture;
		private readonly PictureBox categoryPicture;
		private readonly PictureBox targetPicture;
		private readonly Label sourceLine1;
		private readonly Label sourceLine2;
		private readonly Label targetLine1;
		private readonly Label targetLine2;
		/// <summary>
		/// One ToolTip serves both sides; it is not a child control, so Dispose releases it
		/// separately.
		/// </summary>
		private readonly ToolTip toolTip = new ToolTip();
		private SuperToolTip sourceSuperTip;
		private SuperToolTip targetSuperTip;

		public DocumentTopPanel()
		{
			Height = 52;
			sourcePicture = new PictureBox { Name = "sourcePicture", Location = new Point(4, 10), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
			// Its box spans 24..36 by 30..42, inside the source picture's 4..36 by 10..42, so it
			// covers that picture's lower right corner.
			categoryPicture = new PictureBox { Name = "categoryPicture", Location = new Point(24, 30), Size = new Size(12, 12), SizeMode = PictureBoxSizeMode.Zoom };
			sourceLine1 = new Label { Name = "sourceLine1", Location = new Point(40, 8), AutoSize = true };
			sourceLine2 = new Label { Name = "sourceLine2", Location = new Point(40, 26), AutoSize = true };
			targetPicture = new PictureBox { Name = "targetPicture", Location = new Point(300, 10), Size = new Size(32, 32), SizeMode = PictureBoxSizeMode.Zoom };
			targetLine1 = new Label { Name = "targetLine1", Location = new Point(336, 8), AutoSize = true };
			targetLine2 = new Label { Name = "targetLine2", Location = new Point(336, 26), AutoSize = true };
			// categoryPicture comes first in the collection, which puts it in front of
			// sourcePicture where the two overlap.
			Controls.AddRange(new Control[] { categoryPicture, sourcePicture, sourceLine1, sourceLine2, targetPicture, targetLine1, targetLine2 });
		}

		public string SourceLine1
		{
			get { return sourceLine1.Text; }
			set { sourceLine1.Text = value; }
		}

		public string SourceLine2
		{
			get { return sourceLine2.Text; }
			set { sourceLine2.Text = value; }
		}

		public string TargetLine1
		{
			get { return targetLine1.Text; }
			set { targetLine1.Text = value; }
		}

		public string TargetLine2
		{
			get { return targetLine2.Text; }
			set { targetLine2.Text = value; }
		}

		public Image SourceImage
		{
			get { return sourcePicture.Image; }
			set { sourcePicture.Image = value; }
		}

		public Image TargetImage
		{
			get { return targetPicture.Image; }
			set { targetPicture.Image = value; }
		}

		public Image CategoryImage
		{
			get { return categoryPicture.Image; }
			set { categoryPicture.Image = value; }
		}

		/// <summary>
		/// The tool tip of the source side (its text is shown over the source's lines).
		/// </summary>
		public SuperToolTip SourceSuperTip
		{
			get { return sourceSuperTip; }
			set
			{
				sourceSuperTip = value;
				// The category picture gets no tip, and null removes the tip from all three
				// controls.
				SetToolTip(value, sourcePicture, sourceLine1, sourceLine2);
			}
		}

		public SuperToolTip TargetSuperTip
		{
			get { return targetSuperTip; }
			set
			{
				targetSuperTip = value;
				SetToolTip(value, targetPicture, targetLine1, targetLine2);
			}
		}

		private void SetToolTip(SuperToolTip tip, params Control[] controls)
		{
			foreach (Control control in controls)
				toolTip.SetToolTip(control, tip != null ? tip.ToString() : null);
		}

		protected override void Dispose(bool disposing)
		{
			// Only when disposing; the child controls are released by the base class.
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
