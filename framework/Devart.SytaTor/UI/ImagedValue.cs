namespace Devart.SytaTor.UI
{
	/// <summary>
	/// A value shown with an image (the image id of ServiceManager.Images), e.g. an object's name
	/// with its type's image.
	/// </summary>
	public class ImagedValue
	{
		public ImagedValue(string value, int imageId)
		{
			Value = value;
			ImageID = imageId;
		}

		public string Value { get; private set; }

		public int ImageID { get; private set; }

		public override string ToString()
		{
			return Value;
		}
	}
}
