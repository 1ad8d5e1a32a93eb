/*
 * Registers the SQL Server variant of the find-invalid-objects command line under the
 * "findinvalidobjects" name and formats each result's name. Each result item is cast to the SQL
 * Server item type and rendered as a bracket-quoted, schema-qualified name such as [dbo].[MyProc].
 */
namespace BdSc
{
    using Devart.SytaTor.Repository;
    using Devart.Shell;
    using System.ComponentModel.DataAnnotations;
    using Devart.SytaTor.FindInvalidObjects.SqlServer;
    using Devart.SytaTor.FindInvalidObjects.ConsoleMode;
    using Devart.SytaTor.FindInvalidObjects.ViewModel;
    using Devart.SytaTor;
    using Devart.SytaTor.FindInvalidObjects.SqlServer.ViewModel;

    [CommandLineProviderAttribute("findinvalidobjects", Feature = "FindInvalidObjectsCommandLine")]
    internal class SqlFindInvalidObjectsCommandLineProvider : FindInvalidObjectsCommandLineProvider
    {
        public SqlFindInvalidObjectsCommandLineProvider() : base(Constants.SqlProviderId) { }

        /// <inheritdoc />
        protected override string GetObjectName(ResultViewModelItem modelItem)
        {
            // Throws InvalidCastException when an item of any other type reaches here.
            SqlServerResultViewModelItem item = (SqlServerResultViewModelItem)modelItem;
            return this.nameConverter.Build(SchemaObjectNameFormat.Qualified, ValidateOptions.IsQuotedIdentifiersNotSupported, QuoteKind.Brackets, item.Schema, item.Name);
        }
    }
}
