using System.Text;

namespace Devart.SytaTor.VersionControl
{
	/// <summary>
	/// Display helpers of the version control kinds.
	/// </summary>
	public static class VersionControlUtils
	{
		/// <summary>
		/// The kind's name with its words apart ("Working Folder").
		/// </summary>
		public static string GetVersionControlTypeDisplayName(VersionControlType type)
		{
			string name = type.ToString();
			StringBuilder text = new StringBuilder(name.Length + 4);
			for (int i = 0; i < name.Length; i++)
			{
				if (i > 0 && char.IsUpper(name[i]))
				{
					text.Append(' ');
				}
				text.Append(name[i]);
			}
			return text.ToString();
		}
	}
}
