namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Writes documentation of a model tree.
	/// </summary>
	internal interface IDocumenter
	{
		void DoDocument(IDocModel model, Devart.Shell.IProgress progress);

		/// <summary>
		/// Runs once everything is written (e.g. opens the result).
		/// </summary>
		void FinalizeDocument(Devart.Shell.IProgress progress);
	}

	/// <summary>
	/// What a run that succeeded hands on to the documents depending on it.
	/// </summary>
	internal class DependencyParameters
	{
		public string DocumentationPath { get; set; }
	}
}
