using Devart.Shell;

namespace Devart.SytaTor.LanguageService
{
	/// <summary>
	/// Registers the T-SQL lexer, its syntax schema and its style colours.
	/// </summary>
	[IocRegistration]
	public class LanguageServiceIocRegistration : IIocModuleRegistration
	{
		public void Register(IIocContainerBuilder builder)
		{
			builder.Register<SqlTokenSourceProvider, ISqlTokenSourceProvider>();
			builder.Register<SqlSyntaxSchema, ISyntaxSchema>();
			builder.Register<SqlLexerStyleColorer, ISqlLexerStyleColorer>();
		}
	}
}
