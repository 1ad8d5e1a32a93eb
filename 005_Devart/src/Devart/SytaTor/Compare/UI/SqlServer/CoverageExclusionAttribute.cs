namespace Devart.SytaTor.Compare.UI.SqlServer
{
    /// <summary>
    /// Represents an attribute that marks code for coverage exclusion.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Enum | System.AttributeTargets.Constructor | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Field | System.AttributeTargets.Event | System.AttributeTargets.Interface | System.AttributeTargets.Delegate)]
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal sealed class CoverageExclusionAttribute : System.Attribute
    {
        /// <summary>
        /// Neither field is read inside this attribute; both are left false unless set by name
        /// where the attribute is applied.
        /// </summary>
        public System.Boolean Exclude;

        public System.Boolean Flag;

        /// <summary>
        /// Constructs an instance of the CoverageExclusionAttribute class.
        /// </summary>
        public CoverageExclusionAttribute()
        {
        }
    }
}
