using System.Data;

namespace Devart.SytaTor.Data
{
	/// <summary>
	/// A provider command made by IDataConnectionSupport.CreateCommand; it runs on the connection
	/// it is given (a locked IDbConnectionExtension).
	/// </summary>
	public interface IDbCommandExtension : IDbCommand
	{
	}
}
