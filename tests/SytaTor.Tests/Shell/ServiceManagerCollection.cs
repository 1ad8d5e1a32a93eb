using Xunit;

namespace SytaTor.Tests.Shell
{
	/// <summary>
	/// A host started in a test resets the static ServiceManager, so these tests run on their own,
	/// never beside other tests.
	/// </summary>
	[CollectionDefinition("ServiceManager", DisableParallelization = true)]
	public class ServiceManagerCollection
	{
	}
}
