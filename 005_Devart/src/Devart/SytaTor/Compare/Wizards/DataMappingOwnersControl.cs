using Devart.SytaTor.Compare.UI;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The schema mapping of a data comparison: a row for each source schema with the target
	/// schema its tables are compared with.
	/// </summary>
	public class DataMappingOwnersControl : SchemaMappingOwnersControl
	{
		/// <summary>
		/// True when the target is compared with the source (the rows read source to target).
		/// </summary>
		public bool SourceToTarget { get; set; }
	}
}
