namespace Devart.Shell
{
	/// <summary>
	/// The error list: the errors, warnings and messages that documents and tools report, each
	/// belonging to its IErrorProvider (ServiceManager.ErrorList).
	/// </summary>
	public interface IErrorListService
	{
		/// <summary>
		/// The error list's window.
		/// </summary>
		IToolWindow Window { get; }

		void Add(IError error);

		/// <summary>
		/// Removes every entry of the provider.
		/// </summary>
		void RemoveErrors(IErrorProvider provider);
	}
}
