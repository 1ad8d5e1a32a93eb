using System;

namespace Devart.SytaTor.Parser {
	/// <summary>
	/// A parse tree listener that takes the exceptions its own handlers throw during a walk.
	/// </summary>
	public interface IParseTreeListenerErrorHandler {
		/// <summary>
		/// Handles an exception thrown by one of the listener's handlers.
		/// </summary>
		void HandleError(Exception exception);
	}
}
