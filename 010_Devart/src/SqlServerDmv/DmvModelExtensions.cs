using Devart.SytaTor;

namespace SqlServerDmv
{
	/// <summary>
	/// Keeps the long texts the DMV readers read on their models.
	/// </summary>
	internal static class DmvModelExtensions
	{
		/// <summary>
		/// Keeps the text (a definition) on the model under the segment's property id; the cache
		/// of the reader is not needed for that.
		/// </summary>
		public static void SetCachedString(this IDbObjectModel model, byte segment, string text, object cache)
		{
			model.Properties.SetProperty<string>(segment, text);
		}
	}
}
