namespace Devart.SytaTor.Security
{
	/// <summary>
	/// A change of the edited object's properties (SecurityEditorPage.SetPropertyByAction).
	/// </summary>
	public delegate void ActionDelegate();
}
