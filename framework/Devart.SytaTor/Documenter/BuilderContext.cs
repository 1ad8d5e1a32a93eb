using Devart.Shell;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// What the model builders of one connection share.
	/// </summary>
	public class BuilderContext
	{
		public BuilderContext(IIocContainer container, IDataConnectionSupport connectionSupport)
		{
			Container = container;
			ConnectionSupport = connectionSupport;
		}

		/// <summary>
		/// The container of the connection's provider.
		/// </summary>
		public IIocContainer Container { get; private set; }

		public IDataConnectionSupport ConnectionSupport { get; private set; }
	}
}
