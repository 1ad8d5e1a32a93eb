namespace Devart.SytaTor.SchemaTools.SqlServer
{
	/// <summary>
	/// The statement Generate Script As writes for an object.
	/// </summary>
	public enum GeneateScriptType
	{
		Create,
		Alter,
		Drop,
		DropAndCreate
	}
}
