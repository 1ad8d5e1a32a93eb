/*
 * Declares an attribute with two public boolean fields that can be put on types, constructors,
 * methods, properties, fields, events and delegates, and is excluded from code coverage.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace CodeMarkers
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[ExcludeFromCodeCoverage]
	internal sealed class MarkerAttribute : Attribute
	{
		public bool FirstFlag;

		public bool SecondFlag;
	}
}
