using Devart.Shell;

namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// The transformer's call with the provider's container.
	/// </summary>
	public static class DbObjectTransformerExtensions
	{
		/// <summary>
		/// The object of the model; the container is the provider's (the transformer resolves
		/// what it needs from its own).
		/// </summary>
		public static IDbObject ToDbObjectFromModel(this IDbObjectTransformer transformer, IIocContainer container, IDbObjectModel model, IServerInformation serverInformation)
		{
			return transformer.ToDbObjectFromModel(model, serverInformation);
		}
	}
}
