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

		/// <summary>
		/// A comparison document for a moniker with the extension of the factory
		/// ([DocumentFactoryExtension]); null for any other.
		/// </summary>
		public Type GetDocumentType(string moniker)
		{
			string extension = System.IO.Path.GetExtension(moniker ?? string.Empty).TrimStart('.');
			foreach (DocumentFactoryExtensionAttribute attribute in Attribute.GetCustomAttributes(GetType(), typeof(DocumentFactoryExtensionAttribute), true))
			{
				if (string.Equals(attribute.Extension, extension, StringComparison.OrdinalIgnoreCase))
				{
					return typeof(ComparisonDocument);
				}
			}
			return null;
		}

		public IDocument CreateDocument(string moniker, IDocumentData documentData)
		{
			return new ComparisonDocument(ServiceManager.GetContainer(ProviderId), moniker, documentData);
		}
	}
}
