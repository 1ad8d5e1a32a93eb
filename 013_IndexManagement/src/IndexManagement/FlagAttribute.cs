/*
 * Defines a sealed attribute, excluded from code coverage, that can mark types, members and
 * delegates with two boolean flags; each flag is false unless named in the usage.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace IndexManagement
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[ExcludeFromCodeCoverage]
	internal sealed class FlagAttribute : Attribute
	{
		public bool IsHidden;

		public bool IsReadOnly;
	}
}
