using System.Collections;
using System.Collections.Generic;
using System.Data;
using Devart.Shell;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.SqlComplete.Core.Search;
using Devart.SytaTor.Utils;

namespace Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo
{
	/// <summary>
	/// Makes the parameter info of the routine (or synonym of one) whose name is written just
	/// before the caret, where its "(" is typed: the name, the parameters with their data types
	/// and the result text of the content generator, e.g. "dbo.fnDue(@LoanId int) returns int".
	/// </summary>
	internal class ParameterInfoProvider
	{
		private const string ParametersQuery =
			"SELECT p.name, TYPE_NAME(p.user_type_id) AS type_name, p.is_output\r\n" +
			"FROM sys.parameters p\r\n" +
			"WHERE p.object_id = OBJECT_ID(@name) AND p.parameter_id > 0\r\n" +
			"ORDER BY p.parameter_id";

		private readonly IIocContainer container;

		public ParameterInfoProvider(IIocContainer container)
		{
			this.container = container;
		}

		/// <summary>
		/// The parameter info for the caret (an offset in the text); null where no routine of the
		/// database is named before it.
		/// </summary>
		public string GetParameterInfo(string text, int caret, IDataConnectionSupport connectionSupport, string database)
		{
			List<SqlToken> tokens = WrittenName.GetTokens((text ?? string.Empty).Substring(0, caret));
			int last = tokens.Count - 1;
			string name = WrittenName.ReadBackwards(tokens, ref last);
			if (name == null)
			{
				return null;
			}
			IDeclaration declaration = new CatalogueDeclarations(container, connectionSupport, database).Find(name, DeclarationType.Routine | DeclarationType.Synonym);
			var synonym = declaration as IDeclarationReference;
			IDeclaration routine = synonym != null ? synonym.ReferencedDeclaration : declaration;
			if (routine == null || !routine.Type.Intersects(DeclarationType.Routine))
			{
				return null;
			}
			var parameters = new List<string>();
			string routineName = container.Resolve<ISchemaObjectNameConverter>().Build(SchemaObjectNameFormat.Qualified, ValidateOptions.None, QuoteKind.Brackets, routine.Parent.Name, routine.Name);
			string routineDatabase = routine.Parent.Parent != null ? routine.Parent.Parent.Name : database;
			QueryHelper.ExecuteReader(connectionSupport, ParametersQuery, new Hashtable { { "@name", routineName } }, delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					parameters.Add(reader.GetString(0) + " " + reader.GetString(1) + (reader.GetBoolean(2) ? " OUTPUT" : string.Empty));
				}
			}, routineDatabase);
			string returnText = container.Resolve<IParameterInfoContentGenerator>().GetReturnText(declaration);
			return declaration.Parent.Name + "." + declaration.Name + "(" + string.Join(", ", parameters) + ")" + (returnText.Length > 0 ? " " + returnText : string.Empty);
		}
	}
}
