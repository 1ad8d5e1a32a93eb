using System.Collections.Generic;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// A comparison side that gives its schema objects (a database, a snapshot, a scripts folder).
	/// </summary>
	public interface ISchemaObjectSource
	{
		IList<SchemaObject> GetObjects();
	}
}
