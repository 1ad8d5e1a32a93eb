using System.Linq;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// The declarations of a database's catalogue as a script on it sees them: its synonyms
	/// resolved to their targets, the database and the schema dbo the default owners of the names
	/// written.
	/// </summary>
	internal class CatalogueDeclarations
	{
		public const string DefaultSchema = "dbo";

		private readonly IDeclarationResolver resolver;

		public CatalogueDeclarations(IIocContainer container, IDataConnectionSupport connectionSupport, string database)
		{
			Storage = container.Resolve<IDeclarationMembersProvider>().GetDeclarations(connectionSupport, database);
			DefaultOwners = new DefaultNameMap();
			DefaultOwners.SetCurrentOwner(DeclarationType.Database, database);
			DefaultOwners.SetCurrentOwner(DeclarationType.Schema, DefaultSchema);
			resolver = container.Resolve<IDeclarationResolver>(container, new ScriptEnvironmentDescriptor());
			foreach (IDeclarationReference reference in Storage.Declarations.OfType<IDeclarationReference>().ToList())
			{
				resolver.Resolve(reference, DefaultOwners, Storage);
			}
		}

		public IncompletesStorage Storage { get; private set; }

		public DefaultNameMap DefaultOwners { get; private set; }

		/// <summary>
		/// The declaration of one of the kinds that the name written in a script stands for (its
		/// missing schema and database the default owners); null when there is none.
		/// </summary>
		public IDeclaration Find(string writtenName, BitSet types)
		{
			var reference = new ReferenceDeclaration(writtenName, types, null, writtenName, types);
			return resolver.Resolve(reference, DefaultOwners, Storage) ? reference.ReferencedDeclaration : null;
		}
	}
}
