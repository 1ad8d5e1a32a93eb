namespace cs
{
	/// <summary>
	/// One part of the licence key as read from the settings block: big-endian key bytes.
	/// </summary>
	internal class FieldReader
	{
		private readonly byte[] bytes;

		internal FieldReader(byte[] bytes)
		{
			this.bytes = bytes;
		}

		internal byte[] GetBytes()
		{
			return (byte[])bytes.Clone();
		}
	}
}
