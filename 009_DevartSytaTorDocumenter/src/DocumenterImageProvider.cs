namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The icons of the object kinds: one SVG file per kind in the asset folder's "images"
	/// folder, "Object.svg" for kinds without an icon of their own.
	/// </summary>
	internal class DocumenterImageProvider : IImageProvider
	{
		private static readonly string[] kinds = { "Servers", "Server", "Database", "Table", "View", "Column", "Procedure", "Function", "Schema", "CoverPage" };

		public string GetImage(string objectType)
		{
			foreach (string kind in kinds)
			{
				if (string.Equals(kind, objectType, System.StringComparison.OrdinalIgnoreCase))
					return kind + ".svg";
			}
			return "Object.svg";
		}
	}
}
