using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.FindInvalidObjects.Interfaces;

namespace Devart.SytaTor.FindInvalidObjects
{
	/// <summary>
	/// Base of the providers' connection providers: the databases of the server (read as
	/// SqlFindInvalidObjectTypesProvider reads them); a provider gives its object types.
	/// </summary>
	public abstract class FindInvalidObjectConnectionProvider : IFindInvalidObjectConnectionProvider
	{
		private readonly IIocContainer container;

		protected FindInvalidObjectConnectionProvider(IIocContainer container)
		{
			this.container = container;
		}

		protected IIocContainer Container
		{
			get { return container; }
		}

		public virtual IEnumerable<string> GetDatabases(IDataConnectionSupport connection)
		{
			return new SqlFindInvalidObjectTypesProvider().GetDatabases(connection);
		}

		public abstract IEnumerable<string> GetObjectTypes();
	}
}
