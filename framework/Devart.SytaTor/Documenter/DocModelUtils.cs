using System.Collections.Generic;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Compare;
using Devart.SytaTor.LanguageService;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Provider-dependent rules of the documentation models; a provider registers its subclass.
	/// </summary>
	public class DocModelUtils
	{
		private readonly IIocContainer container;

		public DocModelUtils(IIocContainer container)
		{
			this.container = container;
		}

		protected IIocContainer Container
		{
			get { return container; }
		}

		/// <summary>
		/// The included databases of the included servers of the root model.
		/// </summary>
		public static IEnumerable<IDocModel> GetDatabasesForDocumentation(IDocModel root)
		{
			var servers = root.GetMemberValue<DocModelCollection>("Servers");
			if (servers == null)
				yield break;
			foreach (DocModel server in servers.OfType<DocModel>().Where(s => s.Included))
			{
				foreach (IProperty member in server.Members)
				{
					var databases = member.Value as DocModelCollection;
					if (databases == null)
						continue;
					foreach (DocModel database in databases.OfType<DocModel>())
					{
						if (database.Included && database.ObjectType == "Database")
							yield return database;
					}
				}
			}
		}

		/// <summary>
		/// True when the model can be documented; otherwise message says why.
		/// </summary>
		public virtual bool IsValidDocModel(IDocModel model, out string message)
		{
			message = null;
			return true;
		}

		/// <summary>
		/// The uid as the provider writes it (e.g. normalised server names).
		/// </summary>
		public virtual string ValidateUidForDocModel(string uid)
		{
			return uid;
		}

		/// <summary>
		/// Adjusts the script options the models' SQL scripts are written with.
		/// </summary>
		public virtual void TuneDocModelSqlScriptOption(ISchemaComparisonOptions options)
		{
		}

		/// <summary>
		/// The lexer of the model's SQL dialect.
		/// </summary>
		public virtual ISqlTokenSourceProvider GetTokenSourceProvider(IDocModel model)
		{
			return container.Resolve<ISqlTokenSourceProvider>();
		}
	}
}
