/*
 * Immutable error entry: provider, category, description, file and text span, all stored as given.
 */
namespace Devart.Shell
{
	/// <summary>
	/// A plain error list entry.
	/// </summary>
	public class Error : IError
	{
		private readonly IErrorProvider provider;
		private readonly ErrorCategory category;
		private readonly string description;
		private readonly string file;
		private readonly TextSpan span;

		public Error(IErrorProvider provider, ErrorCategory category, string description, string file, TextSpan span)
		{
			this.provider = provider;
			this.category = category;
			this.description = description;
			this.file = file;
			this.span = span;
		}

		public IErrorProvider Provider
		{
			get { return provider; }
		}

		public ErrorCategory Category
		{
			get { return category; }
		}

		public string Description
		{
			get { return description; }
		}

		public string File
		{
			get { return file; }
		}

		public TextSpan Span
		{
			get { return span; }
		}

		public override string ToString()
		{
			// Never returns null, even when the entry was built without a description.
			return description ?? string.Empty;
		}
	}
}
