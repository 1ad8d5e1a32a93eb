using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// The options of a schema comparison and of the synchronization script it gives.
	/// </summary>
	public interface ISchemaComparisonOptions : IOptionGroup
	{
	}
}
