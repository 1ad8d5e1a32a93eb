namespace Devart.Data.SqlServer
{
	/// <summary>
	/// Handles the SqlConnection.InfoMessage event.
	/// </summary>
	public delegate void SqlInfoMessageEventHandler(object sender, SqlInfoMessageEventArgs e);
}
