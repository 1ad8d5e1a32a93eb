/*
 * A marker attribute with two public flags, Enabled and Visible, which stay false unless set where
 * the attribute is applied. It can be applied to most kinds of declaration.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace GALBETRO
{
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[ExcludeFromCodeCoverage]
	internal sealed class VSViewAttribute : Attribute
	{
		public bool Enabled;

		public bool Visible;
	}
}
