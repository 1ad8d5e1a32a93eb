using System;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Makes the comparison documents of a provider (.scomp schema comparisons, .dcomp data
	/// comparisons): a ComparisonDocument whose parts come from the provider's container.
	/// </summary>
	public abstract class CompareDocumentFactory : IDocumentFactory
	{
		protected CompareDocumentFactory(Guid providerId)
		{
			ProviderId = providerId;
		}

		public Guid ProviderId { get; private set; }

		public Type GetDocumentType(string moniker)
		{
			return typeof(ComparisonDocument);
		}

		public IDocument CreateDocument(string moniker, IDocumentData documentData)
		{
			return new ComparisonDocument(ServiceManager.GetContainer(ProviderId), moniker, documentData);
		}
	}
}
