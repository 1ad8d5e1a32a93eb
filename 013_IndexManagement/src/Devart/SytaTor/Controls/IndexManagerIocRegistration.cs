using Devart.Shell;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Registers, in the SQL Server provider's container, the presenter the index manager's
	/// database combo box resolves.
	/// </summary>
	[IocRegistration(Feature = "IndexManager")]
	internal class IndexManagerIocRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			builder.CreateContainer(Constants.SqlProviderId).Register<DatabaseComboBoxPresenter, IDatabaseComboBoxPresenter>();
		}
	}
}
