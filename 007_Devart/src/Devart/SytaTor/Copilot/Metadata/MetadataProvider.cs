using System.Collections.Generic;
using Devart.ComponentModel;
using Devart.Shell;
using Devart.Shell.Common;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// The map from declaration types to metadata providers; a provider fills it in its constructor.
	/// </summary>
	public abstract class MetadataProvider : ICopilotMetadataProvider
	{
		private readonly Dictionary<BitSet, IMetadataProvider> providers = new Dictionary<BitSet, IMetadataProvider>();

		protected MetadataProvider(IIocContainer container)
		{
			Container = Argument.VerifyNotNull(container, "container");
		}

		protected IIocContainer Container { get; private set; }

		/// <summary>
		/// The keys registered, in no particular order.
		/// </summary>
		public IEnumerable<BitSet> Keys
		{
			get
			{
				return providers.Keys;
			}
		}

		protected void RegisterProvider(BitSet key, IMetadataProvider provider)
		{
			providers.Add(key, provider);
		}

		public IMetadataProvider GetMetadataProvider(BitSet key)
		{
			IMetadataProvider provider;
			if (!providers.TryGetValue(key, out provider))
			{
				throw new KeyNotFoundException("No metadata provider is registered for " + key + ".");
			}
			return provider;
		}
	}
}
