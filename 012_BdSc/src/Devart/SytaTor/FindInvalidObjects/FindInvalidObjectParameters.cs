using System.Collections.Generic;

namespace Devart.SytaTor.FindInvalidObjects
{
	/// <summary>
	/// What the Find Invalid Objects operation checks: the databases of a connection and the object
	/// types (full type names such as "View", see the connection provider's GetObjectTypes).
	/// </summary>
	public class FindInvalidObjectParameters
	{
		public FindInvalidObjectParameters(IDataConnectionSupport connectionSupport, IList<string> databases, IList<string> objectTypes)
		{
			ConnectionSupport = connectionSupport;
			Databases = databases ?? new List<string>();
			ObjectTypes = objectTypes ?? new List<string>();
		}

		/// <summary>
		/// The connection the databases are searched through.
		/// </summary>
		public IDataConnectionSupport ConnectionSupport { get; private set; }

		/// <summary>
		/// The databases to search, in order.
		/// </summary>
		public IList<string> Databases { get; private set; }

		/// <summary>
		/// The object types to check.
		/// </summary>
		public IList<string> ObjectTypes { get; private set; }
	}
}
