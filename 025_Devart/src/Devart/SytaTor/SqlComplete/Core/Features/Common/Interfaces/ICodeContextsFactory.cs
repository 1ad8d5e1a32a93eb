using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Interfaces
{
	/// <summary>
	/// Makes the place object (the kinds offered, their owners) for a place of a script.
	/// </summary>
	internal interface ICodeContextsFactory
	{
		/// <summary>
		/// A new place object on every call.
		/// </summary>
		ICodeContext CreateContext(CodeContexts anContextType, string conn = null);
	}
}
