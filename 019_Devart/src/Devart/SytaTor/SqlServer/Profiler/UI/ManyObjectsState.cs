using System;

namespace Devart.SytaTor.SqlServer.Profiler.UI
{
	/// <summary>
	/// How far a list of plan objects spreads: over several tables, schemas or databases. Each
	/// level includes the ones below it, so a column of a list that spans databases is named with
	/// its database, schema and table.
	/// </summary>
	[Flags]
	internal enum ManyObjectsState
	{
		OneObject = 0,
		HasManyTables = 1,
		hasManySchemas = HasManyTables | 2,
		HasManyDatabases = hasManySchemas | 4
	}
}
