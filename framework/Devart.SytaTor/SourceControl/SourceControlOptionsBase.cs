using Devart.SytaTor.Compare;

namespace Devart.SytaTor.SourceControl
{
	/// <summary>
	/// Holds the schema and data comparison options of a provider; a provider fills both in its
	/// constructor and lays its own values over the defaults.
	/// </summary>
	public abstract class SourceControlOptionsBase : ISourceControlOptions
	{
		public ISchemaComparisonOptions SchemaComparisonOptions { get; protected set; }

		public IDataComparisonOptions DataComparisonOptions { get; protected set; }

		/// <summary>
		/// Restores the defaults of both option groups.
		/// </summary>
		public virtual void SetDefaults()
		{
			if (this.SchemaComparisonOptions != null)
			{
				this.SchemaComparisonOptions.SetDefaults();
			}
			if (this.DataComparisonOptions != null)
			{
				this.DataComparisonOptions.SetDefaults();
			}
		}
	}
}
