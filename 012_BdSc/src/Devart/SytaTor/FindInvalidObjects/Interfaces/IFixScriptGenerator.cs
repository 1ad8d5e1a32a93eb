/*
 * Implemented per provider and resolved from its container. The tool window calls one method per
 * fix button, passing the current connection and the distinct objects of the checked rows.
 */
using System.Collections.Generic;
using Devart.SytaTor.FindInvalidObjects.Models;

namespace Devart.SytaTor.FindInvalidObjects.Interfaces
{
	/// <summary>
	/// Makes the scripts that alter (recompile) or drop invalid objects.
	/// </summary>
	public interface IFixScriptGenerator
	{
		/// <summary>
		/// Each method receives the same connection and object list; they differ only in the script
		/// kind and where the script goes.
		/// </summary>
		void AlterScriptToNewDocument(IDataConnectionSupport connectionSupport, IEnumerable<InvalidObjectModel> invalidObjectModels);

		void DropScriptToNewDocument(IDataConnectionSupport connectionSupport, IEnumerable<InvalidObjectModel> invalidObjectModels);

		void AlterScriptToClipboard(IDataConnectionSupport connectionSupport, IEnumerable<InvalidObjectModel> invalidObjectModels);

		void DropScriptToClipboard(IDataConnectionSupport connectionSupport, IEnumerable<InvalidObjectModel> invalidObjectModels);
	}
}
