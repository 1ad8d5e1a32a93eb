/*
 * Contract for reading the current database name and recognising system databases.
 */
namespace DatabaseInfo
{
	internal interface IDatabaseInfo
	{
		string CurrentDatabase();

		bool IsSystemDatabase(string databaseName);
	}
}
