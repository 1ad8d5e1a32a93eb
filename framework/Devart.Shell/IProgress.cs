using System;
using System.Threading;

namespace Devart.Shell
{
	/// <summary>
	/// Shows how a long operation goes: steps (StartProgress ... FinishProgress), a percentage and
	/// messages; the operation checks CancellationToken to stop when the user cancels.
	/// </summary>
	public interface IProgress
	{
		/// <summary>
		/// Cancelled when the user stops the operation.
		/// </summary>
		CancellationToken CancellationToken { get; }

		/// <summary>
		/// The percentage done, 0 to 100.
		/// </summary>
		int CurrentValue { get; set; }

		/// <summary>
		/// The value CurrentValue reaches when the operation is done.
		/// </summary>
		int MaxValue { get; set; }

		/// <summary>
		/// The value CurrentValue starts from.
		/// </summary>
		int StartValue { get; set; }

		/// <summary>
		/// Starts a step with the given text.
		/// </summary>
		void StartProgress(string text);

		/// <summary>
		/// Ends the step StartProgress started.
		/// </summary>
		void FinishProgress();

		/// <summary>
		/// Shows a message of the step.
		/// </summary>
		void SetMessage(string message);

		/// <summary>
		/// Shows an error that ended the step.
		/// </summary>
		void SetMessage(Exception exception);
	}
}
