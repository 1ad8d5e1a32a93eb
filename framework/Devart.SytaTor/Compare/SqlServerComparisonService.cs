using System.Runtime.InteropServices;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The comparison service of the SQL Server provider. Its GUID is the provider's id: the
	/// container keyed by it (ServiceManager.GetContainer(Constants.SqlProviderId)) holds the
	/// SQL Server compare parts.
	/// </summary>
	[Guid("b495f8f1-8f69-49ef-9ea5-92a3410a1dd1")]
	public class SqlServerComparisonService : ComparisonService
	{
		public SqlServerComparisonService()
		{
		}

		public SqlServerComparisonService(IIocContainer container)
			: base(container)
		{
		}
	}
}
