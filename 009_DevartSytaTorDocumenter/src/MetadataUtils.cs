namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Names the preview's page script uses for the elements it toggles.
	/// </summary>
	internal static class MetadataUtils
	{
		/// <summary>
		/// The element's name: the member's name, or "Properties" for a property table.
		/// </summary>
		public static string GetMemberName(object element)
		{
			var property = element as IProperty;
			if (property != null)
				return property.Name;
			if (element is PropertyCollection)
				return "Properties";
			var model = element as IDocModel;
			return model != null ? model.Name : string.Empty;
		}
	}
}
