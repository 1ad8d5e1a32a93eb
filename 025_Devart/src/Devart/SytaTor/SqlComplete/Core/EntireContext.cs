using Devart.SytaTor.SqlComplete.Core.Contexts;

namespace Devart.SytaTor.SqlComplete.Core
{
	/// <summary>
	/// What completion knows about the caret's place in the script.
	/// </summary>
	internal class EntireContext
	{
		public EntireContext(ICodeContext codeContext)
		{
			CodeContext = codeContext;
		}

		public ICodeContext CodeContext { get; private set; }
	}
}
