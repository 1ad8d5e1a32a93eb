using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.SchemaTools;

namespace Devart.SytaTor.Interfaces.SchemaTools
{
	/// <summary>
	/// What a schema export scripts: the database, the objects (all of them, or the names per
	/// object type), whether table data goes with them, and the export options.
	/// </summary>
	public interface ISchemaExportTemplate
	{
		string Database { get; set; }

		SchemaExportMode Mode { get; set; }

		/// <summary>
		/// The options of the export (an option group of the Generate Scripts pages).
		/// </summary>
		IOptionGroup Options { get; set; }

		/// <summary>
		/// True: every object of the database is scripted and DatabaseObjects is not read.
		/// </summary>
		bool ExportAll { get; set; }

		/// <summary>
		/// The names of the objects to script, by object type ("Table", "View", ...); a name may be
		/// "schema.name".
		/// </summary>
		IDictionary<string, IList<string>> DatabaseObjects { get; }

		bool IncludeData { get; set; }
	}
}
