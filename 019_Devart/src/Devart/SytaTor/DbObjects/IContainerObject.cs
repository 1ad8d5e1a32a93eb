namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// The object that holds a collection of objects (a collection's OwnerObject).
	/// </summary>
	internal interface IContainerObject
	{
	}
}
