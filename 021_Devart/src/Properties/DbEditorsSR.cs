/*
 * Gives typed access to the DbEditorsSR strings embedded in this assembly, through a
 * ResourceManager made on first use and an optional culture override.
 */
using System.Globalization;
using System.Resources;

namespace Devart.SytaTor.DbEditors
{
	/// <summary>
	/// The texts of the Security Manager (src/Properties/DbEditorsSR.resx).
	/// </summary>
	internal static class DbEditorsSR
	{
		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				if (resourceManager == null)
				{
					resourceManager = new ResourceManager("Devart.SytaTor.DbEditors.DbEditorsSR", typeof(DbEditorsSR).Assembly);
				}
				return resourceManager;
			}
		}

		internal static CultureInfo Culture { get; set; }

		internal static string WithGrantOption
		{
			// A null Culture means the current UI culture at each call; a missing key gives null.
			get { return ResourceManager.GetString("WithGrantOption", Culture); }
		}
	}
}
