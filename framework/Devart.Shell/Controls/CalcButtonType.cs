namespace Devart.Shell.Controls
{
	/// <summary>
	/// How a <see cref="TransparentButton"/> computes its size.
	/// </summary>
	public enum CalcButtonType
	{
		None
	}
}
