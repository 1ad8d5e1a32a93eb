using System;

namespace Devart.SytaTor.Compare.UI
{
	/// <summary>
	/// The comparison document factory of a provider for the comparisons of TComparisonObject
	/// objects (SchemaComparisonObject: .scomp, DataComparisonObject: .dcomp).
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the comparison's objects.</typeparam>
	public abstract class ComparisonDocumentFactory<TComparisonObject> : CompareDocumentFactory
		where TComparisonObject : class, IComparisonObject
	{
		protected ComparisonDocumentFactory(Guid providerId)
			: base(providerId)
		{
		}
	}
}
