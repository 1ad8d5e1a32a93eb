using Devart.Shell.Common.Document;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// What a new data comparison document shows: the comparison a wizard has run.
	/// </summary>
	public class DataComparisonDocumentData : DocumentData
	{
		public DataComparisonDocumentData(DataComparison comparison)
		{
			Comparison = comparison;
		}

		public DataComparison Comparison { get; private set; }
	}
}
