namespace Devart.Shell
{
	/// <summary>
	/// The source of error list entries: a document or a command that reports errors.
	/// </summary>
	public interface IErrorProvider
	{
		/// <summary>
		/// Adds an entry for the provider and returns it; data is the provider's own item that the
		/// entry stands for.
		/// </summary>
		IError AddError(ErrorCategory category, string description, string fixSuggestion, object data);

		/// <summary>
		/// Shows the place of the entry (called when the user opens an entry of the error list).
		/// </summary>
		void NavigateToError(IError error);

		/// <summary>
		/// Told after the error list has dropped the entry.
		/// </summary>
		void OnRemoveError(IError error);

		bool CanNavigate(IError error);
	}
}
