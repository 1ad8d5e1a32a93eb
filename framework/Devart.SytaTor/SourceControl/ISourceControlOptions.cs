using Devart.SytaTor.Compare;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// The comparison options that the source-control operations of one provider compare and
	/// synchronize with.
	/// </summary>
	public interface ISourceControlOptions
	{
		ISchemaComparisonOptions SchemaComparisonOptions { get; }

		IDataComparisonOptions DataComparisonOptions { get; }

		/// <summary>
		/// Restores the provider's source-control defaults.
		/// </summary>
		void SetDefaults();
	}
}
