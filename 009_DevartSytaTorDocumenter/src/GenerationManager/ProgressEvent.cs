/*
 * Declares event types for the documenter's event aggregation, each fixing a payload type: the
 * options view model for generation, an object payload for cancel and close, view models or tree
 * nodes for verification and processed-node notices, and a string for messages. None adds members;
 * all behaviour comes from CompositePresentationEvent.
 */
using System.Collections.Generic;
using Devart.SytaTor.Documenter.ViewModel;
using Devart.Shell;

namespace Devart.SytaTor.Documenter.GenerationManager
{
	class GenerateDocumentationEvent : CompositePresentationEvent<DocumenterOptionsViewModel>
	{
	}

	class CancelDocumentationEvent : CompositePresentationEvent<object> { }

    class CloseDocumentationEvent : CompositePresentationEvent<object> { }

	class ConnectionVerificationEvent : CompositePresentationEvent<ObjectViewModel>
	{
	}

	class DependencyVerificationEvent : CompositePresentationEvent<IEnumerable<TreeNodeViewModel>>
	{
	}

	class SetMessageEvent : CompositePresentationEvent<string>
	{
	}

	class ActiveNodeProcessedEvent : CompositePresentationEvent<TreeNodeViewModel>
	{
	}
}
