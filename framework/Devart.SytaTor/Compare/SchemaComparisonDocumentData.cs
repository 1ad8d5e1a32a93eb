using Devart.Shell.Common.Document;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// What a new schema comparison document shows: the comparison a wizard has run.
	/// </summary>
	public class SchemaComparisonDocumentData : DocumentData
	{
		public SchemaComparisonDocumentData(SchemaComparison comparison)
		{
			Comparison = comparison;
		}

		public SchemaComparison Comparison { get; private set; }
	}
}
