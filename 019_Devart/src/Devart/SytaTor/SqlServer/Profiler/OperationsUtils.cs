/*
 * Decides how widely a set of objects is spread. Databases are checked first, then schemas, then
 * tables, and the first level at which two non-null values differ (by !=) gives the result.
 * Objects with a null value at a level are ignored at that level, and an empty array or full
 * agreement yields OneObject.
 */
using Devart.SytaTor.SqlServer.Profiler.Models;
using Devart.SytaTor.SqlServer.Profiler.UI;

namespace Devart.SytaTor.SqlServer.Profiler
{
	public class OperationsUtils
	{
		internal static ManyObjectsState GetManyObjectsState(IObjectType[] objects)
		{
			for (int i = 0; i < objects.Length; i++)
			{
				if (objects[i].Database != null)
				{
					for (int j = i + 1; j < objects.Length; j++)
					{
						if (objects[j].Database != null && objects[j].Database != objects[i].Database)
						{
							return ManyObjectsState.HasManyDatabases;
						}
					}
					// Only the first non-null database is compared with the rest; later pairs are
					// never compared with each other.
					break;
				}
			}
			for (int num = 0; num < objects.Length; num++)
			{
				if (objects[num].Schema != null)
				{
					for (int k = num + 1; k < objects.Length; k++)
					{
						if (objects[k].Schema != null && objects[k].Schema != objects[num].Schema)
						{
							return ManyObjectsState.hasManySchemas;
						}
					}
					break;
				}
			}
			for (int l = 0; l < objects.Length; l++)
			{
				if (objects[l].Table != null)
				{
					for (int m = l + 1; m < objects.Length; m++)
					{
						if (objects[m].Table != null && objects[m].Table != objects[l].Table)
						{
							return ManyObjectsState.HasManyTables;
						}
					}
					break;
				}
			}
			return ManyObjectsState.OneObject;
		}
	}
}
