namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// Where an object's text stands in a script (an object's Location); objects of a plan have
	/// none.
	/// </summary>
	internal interface ITextAddress
	{
	}
}
