/*
 * Declares a sealed attribute that can be placed on types, constructors, methods, properties,
 * fields and events. It carries two public boolean flags, Primary and Secondary, and both stay
 * false unless set.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace SqlServerSourceControl
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[ExcludeFromCodeCoverage]
	internal sealed class MemberMarkerAttribute : Attribute
	{
		public MemberMarkerAttribute()
		{
		}

		public bool Primary;

		public bool Secondary;
	}
}
