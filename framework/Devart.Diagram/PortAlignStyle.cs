/*
 * Five alignment choices: the centre or one of the four sides.
 */
namespace Devart.Diagram
{
	public enum PortAlignStyle
	{
		Center,
		Left,
		Top,
		Right,
		Bottom
	}
}
