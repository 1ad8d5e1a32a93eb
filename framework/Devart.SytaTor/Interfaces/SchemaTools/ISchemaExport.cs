using System.IO;

namespace Devart.SytaTor.Interfaces.SchemaTools
{
	/// <summary>
	/// Generates the script of a database (Generate Scripts, Generate Script As): the objects the
	/// template names, or all of them, and their table data when the template asks for it.
	/// </summary>
	public interface ISchemaExport
	{
		/// <summary>
		/// Writes the script of the template's database, read through the connection, to writer.
		/// </summary>
		void Export(IDataConnectionSupport connectionSupport, ISchemaExportTemplate template, TextWriter writer);
	}
}
