// Replaces DevExpress.Utils.ToolTipItem (DevExpress, which cannot be had here): a text item of a
// super tool tip, with an image and an indent.
namespace DevExpress.Utils
{
	public class ToolTipItem : ToolTipTitleItem
	{
		private readonly AppearanceObject appearance = new AppearanceObject();

		/// <summary>
		/// The item's appearance (its Image is shown left of the text when Options.UseImage).
		/// </summary>
		public AppearanceObject Appearance
		{
			get { return appearance; }
		}

		/// <summary>
		/// The text's indent from the image, in pixels.
		/// </summary>
		public int LeftIndent { get; set; }
	}
}
