namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// What describing an object reads from the server (GetSchemaInfoQuery); objects of a plan are
	/// not described.
	/// </summary>
	internal interface IDbDescribeContext
	{
	}
}
