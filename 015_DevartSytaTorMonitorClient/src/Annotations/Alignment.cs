/*
 * Marker attribute with two public flags, Centered and Fill, that can be put on types, members,
 * constructors and delegates, and is excluded from code coverage.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Devart.SytaTor.Monitor.Client.Annotations
{
  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor
    | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event
    | AttributeTargets.Interface | AttributeTargets.Delegate)]
  [ExcludeFromCodeCoverage]
  internal sealed class Alignment : Attribute
  {
    public bool Centered;
    public bool Fill;
  }
}
