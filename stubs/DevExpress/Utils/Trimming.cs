// Replaces DevExpress.Utils.Trimming (DevExpress, which cannot be had here): how text that does not
// fit is cut.
namespace DevExpress.Utils
{
	public enum Trimming
	{
		Default,
		None,
		Character,
		Word,
		EllipsisCharacter,
		EllipsisWord,
		EllipsisPath
	}
}
