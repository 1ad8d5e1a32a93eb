using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The entries of a schema mapping by source schema.
	/// </summary>
	public class SchemaMappingData
	{
		private readonly IDictionary<string, IList<SchemaMappingObject>> schemasMap;

		public SchemaMappingData(IDictionary<string, IList<SchemaMappingObject>> schemasMap, IList<string> sourceSchemas, IList<string> targetSchemas)
		{
			this.schemasMap = schemasMap;
			SourceSchemas = sourceSchemas;
			TargetSchemas = targetSchemas;
		}

		/// <summary>
		/// The schemas of the source side as last described.
		/// </summary>
		public IList<string> SourceSchemas { get; private set; }

		/// <summary>
		/// The schemas of the target side as last described.
		/// </summary>
		public IList<string> TargetSchemas { get; private set; }

		/// <summary>
		/// The target schemas each mapped source schema is compared with.
		/// </summary>
		public IDictionary<string, IList<SchemaMappingObject>> SchemasMap
		{
			get { return schemasMap; }
		}
	}
}
