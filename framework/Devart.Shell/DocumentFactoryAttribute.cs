using System;

namespace Devart.Shell
{
	/// <summary>
	/// Marks an exported IDocumentFactory with the id documents of its kind are created by; the
	/// factory is left out when its Feature is not available.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public sealed class DocumentFactoryAttribute : FeatureDependentAttribute
	{
		public DocumentFactoryAttribute(string id)
		{
			Id = new Guid(id);
		}

		public Guid Id { get; }
	}
}
