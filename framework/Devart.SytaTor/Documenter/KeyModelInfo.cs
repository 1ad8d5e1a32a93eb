namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// One key a column takes part in: its kind, caption, the member listing it and how many
	/// columns it has.
	/// </summary>
	public class KeyModelInfo
	{
		public KeyModelInfo(string objectType, string description, string keyMember, int keyCount)
		{
			ObjectType = objectType;
			Description = description;
			KeyMember = keyMember;
			KeyCount = keyCount;
		}

		public string ObjectType { get; private set; }

		public string Description { get; private set; }

		public string KeyMember { get; private set; }

		public int KeyCount { get; private set; }
	}
}
