namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The image of an operator, as a constant named like the operator's physical operation
	/// (RelOperationViewModel.ImageIndex reads it by that name; an operator that has none here
	/// shows the default operator image). The product's image numbers of the single operators
	/// are not known here, so none is listed yet.
	/// </summary>
	internal static class ImageConstsProfiler
	{
	}
}
