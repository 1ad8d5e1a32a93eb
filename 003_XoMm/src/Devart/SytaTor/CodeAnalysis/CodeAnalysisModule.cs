using System;

using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis {
	/// <summary>
	/// Base of the code analysis modules, one per database provider.
	/// </summary>
	internal abstract class CodeAnalysisModule : ModuleBase {

		/// <summary>
		/// Binds the module to the provider whose IoC container holds its service.
		/// </summary>
		protected CodeAnalysisModule(Guid providerId) {
			this.ProviderId = providerId;
		}

		public Guid ProviderId { get; private set; }
	}
}
