namespace Devart.SytaTor.Documenter.ViewModel
{
	/// <summary>
	/// The document's choice of sections to include, kept by section name (e.g. "Tables.SqlScript")
	/// so that it outlives the models it was made on: models built again when a database is
	/// described anew get the same choice.
	/// </summary>
	public interface IIncludedSection
	{
		/// <summary>
		/// The choice made for the section; null when none was made.
		/// </summary>
		bool? GetIncluded(string sectionName);

		/// <summary>
		/// Records the choice for the section.
		/// </summary>
		void SetIncluded(string sectionName, bool included);
	}
}
