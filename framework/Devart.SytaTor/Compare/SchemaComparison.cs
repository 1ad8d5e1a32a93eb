namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A schema comparison between a source and a target.
	/// </summary>
	public class SchemaComparison
	{
		private readonly SchemaComparisonSettings options = new SchemaComparisonSettings();

		public SchemaComparisonSettings Options
		{
			get { return options; }
		}
	}
}
