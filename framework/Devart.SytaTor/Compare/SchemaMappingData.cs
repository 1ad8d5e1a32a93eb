using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The entries of a schema mapping by source schema.
	/// </summary>
	public class SchemaMappingData
	{
		private readonly IDictionary<string, IList<SchemaMappingObject>> schemasMap;

		public SchemaMappingData(IDictionary<string, IList<SchemaMappingObject>> schemasMap)
		{
			this.schemasMap = schemasMap;
		}

		/// <summary>
		/// The target schemas each mapped source schema is compared with.
		/// </summary>
		public IDictionary<string, IList<SchemaMappingObject>> SchemasMap
		{
			get { return schemasMap; }
		}
	}
}
