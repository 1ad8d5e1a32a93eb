namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// The model an object was read into (an object's ModelInfo); objects of a plan have none.
	/// </summary>
	internal sealed class ModelInfo
	{
	}
}
