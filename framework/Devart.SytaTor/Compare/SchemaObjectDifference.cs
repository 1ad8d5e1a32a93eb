namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// What differs between the two objects of a pair.
	/// </summary>
	public class SchemaObjectDifference
	{
		public SchemaObjectDifference(RebuildType rebuildType)
		{
			RebuildType = rebuildType;
		}

		public RebuildType RebuildType { get; private set; }
	}
}
