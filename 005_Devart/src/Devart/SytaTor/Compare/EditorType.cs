namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Where a synchronization script is opened: the product's own SQL editor or an installed
	/// SQL Server Management Studio of the version.
	/// </summary>
	public enum EditorType
	{
		Internal,
		MSSMS2012,
		MSSMS2014,
		MSSMS2016,
		MSSMS2017,
		MSSMS2018,
		MSSMS19
	}
}
