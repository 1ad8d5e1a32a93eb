namespace Devart.Shell
{
	/// <summary>
	/// An entry of the error list; its provider navigates to it and is told when it is removed.
	/// </summary>
	public interface IError
	{
		IErrorProvider Provider { get; }

		ErrorCategory Category { get; }

		/// <summary>
		/// The text of the entry.
		/// </summary>
		string Description { get; }

		/// <summary>
		/// The document or file the entry belongs to; may be null.
		/// </summary>
		string File { get; }

		TextSpan Span { get; }
	}
}
