using System;
using System.Diagnostics.CodeAnalysis;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	/// <summary>
	/// An attribute, carrying exception handling flags.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[ExcludeFromCodeCoverage]
	internal sealed class ExceptionHandlingAttribute : Attribute  {

		/// <summary>
		/// Specifies whether an exception is handled.
		/// </summary>
		public bool IsHandled;

		/// <summary>
		/// Specifies whether an analysis can continue.
		/// </summary>
		public bool CanContinue;

		#region Constructor

		/// <summary>
		/// Creates new instance of <see cref="ExceptionHandlingAttribute"/>.
		/// </summary>
		public ExceptionHandlingAttribute() {
		}

		#endregion

	}
}
