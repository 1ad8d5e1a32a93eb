/*
 * Defines an attribute with Enabled and Enforced flags, placeable on types, constructors, methods,
 * properties, fields, events and delegates, and excluded from code coverage.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Flags
{
	[AttributeUsage(
		AttributeTargets.Class |
		AttributeTargets.Struct |
		AttributeTargets.Enum |
		AttributeTargets.Constructor |
		AttributeTargets.Method |
		AttributeTargets.Property |
		AttributeTargets.Field |
		AttributeTargets.Event |
		AttributeTargets.Interface |
		AttributeTargets.Delegate)]
	[ExcludeFromCodeCoverage]
	sealed class ReleaseFlagAttribute : Attribute
	{
		public bool Enabled;

		public bool Enforced;
	}
}
