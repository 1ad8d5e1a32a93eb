using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Registers the comparison and synchronization of objects and the two synchronization
	/// strategies by name.
	/// </summary>
	[IocRegistration]
	public class SchemaSynchronizationIocRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			builder.Register<ObjectsSchemaComparison, ISchemaComparison>();
			builder.Register<ObjectsSchemaSynchronization, ISchemaSynchronization>();
			IocContainerExtentions.Register<DirectSynchronizationStrategy, ISchemaSynchronizationStrategy>(builder, "DirectSynchronizationStrategy");
			IocContainerExtentions.Register<ScriptFolderSynchronizationStrategy, ISchemaSynchronizationStrategy>(builder, "ScriptFolderSynchronizationStrategy");
		}
	}
}
