/*
 * Declares an internal sealed attribute that can be placed on types, constructors, methods,
 * properties, fields, events and delegates. It is excluded from code coverage and carries two
 * boolean flags, both false unless set.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Devart.SytaTor.Monitor.UI.WinForms
{
    [ExcludeFromCodeCoverage]
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    internal sealed class InternalsVisibleToAttribute : Attribute
    {
        public InternalsVisibleToAttribute ()
        {

        }

        public bool AllInternalsVisible = false;
        public bool InternalsNotVisibleToGlobal = false;
    } // end of the InternalsVisibleToAttribute class


} // end of the namespace
