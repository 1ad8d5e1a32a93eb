namespace Devart.Shell
{
	/// <summary>
	/// A window that navigates to places in texts (the error list): how it counts lines and
	/// columns.
	/// </summary>
	public interface ITextNavigable
	{
		/// <summary>
		/// True when lines and columns count from 0; false when they count from 1.
		/// </summary>
		bool IsZeroBased { get; }
	}
}
