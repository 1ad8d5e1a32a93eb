/*
 * An attribute with two public bool fields, Exclude and ApplyToMembers, both false unless set
 * where it is applied. It may go on most kinds of member and is left out of code coverage.
 */
namespace Devart.SytaTor.IndexManager.SqlServer
{
  using System;

  [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
  [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
  internal sealed class ObfuscationSettingsAttribute : Attribute
  {
    public bool Exclude;
    public bool ApplyToMembers;

    public ObfuscationSettingsAttribute()
    {
    }
  }
}
