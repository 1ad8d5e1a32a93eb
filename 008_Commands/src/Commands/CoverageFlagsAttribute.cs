/*
 * Declares an attribute, itself excluded from code coverage, that can mark classes, structs,
 * members, interfaces and delegates with two boolean flags, both false unless set.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Commands
{
	[ExcludeFromCodeCoverage]
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
	internal sealed class CoverageFlagsAttribute : Attribute
	{
		public bool IsReviewed;

		public bool IsHidden;
	}
}
