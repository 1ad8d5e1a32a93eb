using Devart.Shell;
using Devart.Shell.Wizards;

namespace Devart.SytaTor.Wizards
{
	/// <summary>
	/// A wizard of the product: it resolves its parts from a provider's container and works on a
	/// connection.
	/// </summary>
	public abstract class SytaTorWizard : Wizard
	{
		protected SytaTorWizard(IIocContainer container)
		{
			Container = container;
		}

		/// <summary>
		/// The container of the provider the wizard works for.
		/// </summary>
		public IIocContainer Container { get; private set; }

		/// <summary>
		/// The connection the wizard works on.
		/// </summary>
		public virtual IDataConnectionSupport ConnectionSupport { get; set; }
	}
}
