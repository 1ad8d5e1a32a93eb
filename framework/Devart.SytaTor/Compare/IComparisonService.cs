using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Compares two lists of database objects and scripts the difference.
	/// </summary>
	public interface IComparisonService
	{
		/// <summary>
		/// The container of the service's own parts (comparison options, serializers).
		/// </summary>
		IIocContainer Container { get; }

		/// <summary>
		/// The script that makes the Target objects (the database as it is) into the Source
		/// objects, with the parameters' Options.
		/// </summary>
		string GetAlterScript(IComparisonServiceParameters parameters);

		/// <summary>
		/// Writes the script of GetAlterScript for the parameters to writer.
		/// </summary>
		void WriteAlterScript(System.IO.TextWriter writer, IComparisonServiceParameters parameters);
	}
}
