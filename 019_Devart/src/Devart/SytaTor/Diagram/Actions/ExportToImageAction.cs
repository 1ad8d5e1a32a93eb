/*
 * Saves the diagram shown in the current view as an image file. InternalExecute asks for a file
 * name with a save dialog and passes the view's diagram to Export. Export renders the diagram with
 * CreateImage and saves it in the format that GetFormat picks from the file extension. The action
 * is enabled only while a root controller exists and has at least one child.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Devart.Diagram;

namespace Devart.SytaTor.Diagram.Actions
{
	/// <summary>
	/// Saves a picture of the whole diagram (PNG, JPEG or BMP by the file's extension).
	/// </summary>
	internal class ExportToImageAction : Devart.Diagram.Action
	{
		public ExportToImageAction(ControllerService controllerService)
			: base(controllerService)
		{
		}

		public override string Name
		{
			get { return "Export to Image..."; }
		}

		public override bool Enabled
		{
			get { return ControllerService.RootController != null && ControllerService.RootController.Children.Count > 0; }
		}

		/// <summary>
		/// Writes the picture to the file.
		/// </summary>
		public void Export(Devart.Diagram.Diagram diagram, string fileName)
		{
			// The bitmap is disposed after saving, whether or not Save throws.
			using (Bitmap image = diagram.CreateImage())
			{
				image.Save(fileName, GetFormat(fileName));
			}
		}

		protected override bool InternalExecute()
		{
			string fileName;
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Filter = @"PNG Image (*.png)|*.png|JPEG Image (*.jpg)|*.jpg|Bitmap (*.bmp)|*.bmp";
				dialog.FileName = "Diagram";
				// Cancelling returns false before anything is rendered; the name is copied out
				// because the dialog is disposed when the using block ends.
				if (dialog.ShowDialog() != DialogResult.OK)
					return false;
				fileName = dialog.FileName;
			}
			Export(ControllerService.ViewService.DrawService.DiagramControl.Diagram, fileName);
			return true;
		}

		private static ImageFormat GetFormat(string fileName)
		{
			// Matching ignores case, so "Chart.JPEG" gives ".jpeg" and JPEG, while a name with no
			// extension gives an empty string and falls through to PNG.
			string extension = System.IO.Path.GetExtension(fileName).ToLowerInvariant();
			switch (extension)
			{
				case ".jpg":
				case ".jpeg":
					return ImageFormat.Jpeg;
				case ".bmp":
					return ImageFormat.Bmp;
				default:
					return ImageFormat.Png;
			}
		}
	}
}
