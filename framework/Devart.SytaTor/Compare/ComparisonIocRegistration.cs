/*
 * Registers the comparison types with the IoC container builder, each implementation against its
 * interface.
 */
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Registers the comparison service (one for the program), its parameters and options.
	/// </summary>
	[IocRegistration]
	public class ComparisonIocRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			// The service and the snapshot serializers factory go through RegisterSingletone; the
			// parameters, the options, the DML generator and the data synchronization go through
			// plain Register.
			builder.RegisterSingletone<ComparisonService, IComparisonService>();
			builder.Register<ComparisonServiceParameters, IComparisonServiceParameters>();
			builder.Register<SchemaComparisonOptions, ISchemaComparisonOptions>();
			builder.Register<DataComparisonOptions, IDataComparisonOptions>();
			builder.Register<DmlGenerator, IDmlGenerator>();
			builder.Register<DataSynchronization, IDataSynchronization>();
			builder.RegisterSingletone<Snapshot.SerializersFactory, Snapshot.ISerializersFactory>();
		}
	}
}
