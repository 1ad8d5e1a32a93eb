using System.Collections.Generic;
using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Writes declarations as the text a tool hands back to the assistant.
	/// </summary>
	public interface IDeclarationFormatter
	{
		string Format(BitSet type, IEnumerable<IDeclaration> declarations);
	}
}
