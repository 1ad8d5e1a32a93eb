using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A dialog the user may resize. With LayoutInfo.AutoSaveSize it opens with the size it had
	/// when a dialog of the same name was last closed; HelpKeyword names its help topic.
	/// </summary>
	internal class SizeableDialog : XtraForm
	{
		private static readonly Dictionary<string, Size> SavedSizes = new Dictionary<string, Size>();

		public SizeableDialog()
		{
			StartPosition = FormStartPosition.CenterParent;
			MinimizeBox = false;
			MaximizeBox = false;
			ShowInTaskbar = false;
			KeyPreview = true;
		}

		public LayoutInfo LayoutInfo { get; set; }

		protected virtual string HelpKeyword
		{
			get { return null; }
		}

		protected override void OnLoad(EventArgs e)
		{
			Size size;
			if (LayoutInfo == LayoutInfo.AutoSaveSize && Name != null && SavedSizes.TryGetValue(Name, out size))
			{
				Size = size;
			}
			base.OnLoad(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			if (LayoutInfo == LayoutInfo.AutoSaveSize && Name != null)
			{
				SavedSizes[Name] = Size;
			}
			base.OnFormClosed(e);
		}
	}
}
