// Stands in for DevExpress.Utils.Svg.SvgImage (DevExpress vector image), which cannot be had here:
// it holds the SVG document's bytes as the resources give them.
namespace DevExpress.Utils.Svg
{
	public class SvgImage
	{
		private readonly byte[] data;

		private SvgImage(byte[] data)
		{
			this.data = (byte[])data.Clone();
		}

		/// <summary>
		/// Resources hand SVG documents over as byte arrays; null stays null.
		/// </summary>
		public static implicit operator SvgImage(byte[] data)
		{
			return data == null ? null : new SvgImage(data);
		}
	}
}
