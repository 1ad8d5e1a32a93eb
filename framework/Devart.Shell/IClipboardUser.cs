namespace Devart.Shell
{
	/// <summary>
	/// A view that the shell's Cut, Copy and Paste commands act on.
	/// </summary>
	public interface IClipboardUser
	{
		bool CanCopy { get; }

		bool CanCut { get; }

		bool CanPaste { get; }

		void Copy();

		void Cut();

		void Paste();
	}
}
