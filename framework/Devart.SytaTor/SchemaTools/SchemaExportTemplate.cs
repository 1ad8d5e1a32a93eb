using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.Interfaces.SchemaTools;

namespace Devart.SytaTor.SchemaTools
{
	/// <summary>
	/// What a schema export scripts (ISchemaExportTemplate): by default every object of the
	/// database as one script, without data.
	/// </summary>
	public class SchemaExportTemplate : ISchemaExportTemplate
	{
		private readonly Dictionary<string, IList<string>> databaseObjects = new Dictionary<string, IList<string>>(StringComparer.Ordinal);

		public SchemaExportTemplate()
		{
			ExportAll = true;
			Mode = SchemaExportMode.Single;
		}

		public string Database { get; set; }

		public SchemaExportMode Mode { get; set; }

		public IOptionGroup Options { get; set; }

		public bool ExportAll { get; set; }

		public IDictionary<string, IList<string>> DatabaseObjects
		{
			get { return databaseObjects; }
		}

		public bool IncludeData { get; set; }
	}
}
