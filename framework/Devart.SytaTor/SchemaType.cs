namespace Devart.SytaTor
{
	/// <summary>
	/// How the objects of a connection are shown: Default (the user's own schemas), AllSchemas
	/// (the objects of every schema), Collections (grouped by schema collections), ObjectTypeTree
	/// (grouped by object type).
	/// </summary>
	public enum SchemaType
	{
		Default,
		AllSchemas,
		Collections,
		ObjectTypeTree
	}
}
