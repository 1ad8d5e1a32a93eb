namespace Devart.SytaTor
{
	/// <summary>
	/// Makes the database object of a SQL Search result, to navigate to it.
	/// </summary>
	public interface IDbObjectProvider
	{
		/// <summary>
		/// The object found, on the connection; for a column, index or key its owner object is
		/// the table or view it belongs to.
		/// </summary>
		DbObjects.IDbObject GetDbObject(IDataConnectionSupport connectionSupport, IFindObjectResult findObjectResult);
	}
}
