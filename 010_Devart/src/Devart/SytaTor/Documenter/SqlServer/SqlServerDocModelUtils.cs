/*
 * Adds SQL Server rules to the shared doc-model helpers. It turns off three script options after
 * the base defaults are applied, and it rejects database models that are access-restricted or not
 * online before falling back to the base check. It also upper-cases instance-qualified server
 * names inside model uids.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using System.Text.RegularExpressions;
using DesignInterfaces = Devart.SytaTor.Documenter;
using Devart.Shell;
using Devart.SytaTor.SqlServer;
using Devart.SytaTor.Compare;

namespace Devart.SytaTor.Documenter.SqlServer
{
    class SqlServerDocModelUtils: DocModelUtils
    {
        public SqlServerDocModelUtils(IIocContainer IoCContainer):base(IoCContainer)
        {
        }

        public override void TuneDocModelSqlScriptOption(ISchemaComparisonOptions options)
        {
            // The base settings run first, so these three values override whatever the base set.
            base.TuneDocModelSqlScriptOption(options);
            ((IOptionGroup)options).SetValue("CommentDdlForKeysCertificates", false);
            ((IOptionGroup)options).SetValue("IgnoreUserDefaultSchema", false);
            ((IOptionGroup)options).SetValue("IncludeUseDatabase", false);
        }

        public override bool IsValidDocModel(IDocModel model, out string message)
        {
            // Both lookups require these members and named entries to exist; otherwise Find
            // returns null and reading Value throws.
            if (model.ObjectType == "Database")
            {
                string _databaseStatus = (string)((List<IProperty>)model.GetMemberValue<IncludableList<IProperty>>("DatabaseProperties")).Find(p => p.Name == "DatabaseStatus").Value;
                string _serverOption = (string)((List<IProperty>)model.GetMemberValue<IncludableList<IProperty>>("ServerOptions")).Find(p => p.Name == "RestrictAccess").Value;
                // The restriction check comes first, so a database that is both RESTRICTED_USER
                // and offline gets the restricted message, which still reports its status.
                if (_serverOption == "RESTRICTED_USER")
                {
                    message = string.Format(SqlDocumenterSR.DatabaseRestictedUserMessage, model.Name, _databaseStatus);
                    return false;
                }
                if (_databaseStatus != "ONLINE")
                {
                    message = string.Format(SqlDocumenterSR.DatabaseIsNotOnlineMessage, model.Name, _databaseStatus);
                    return false;
                }
            }
            return base.IsValidDocModel(model, out message);
        }

        public override string ValidateUidForDocModel(string uid)
        {
            // Matches a backslash pair of word-character runs between "Server[" and "]", so
            // "Server[host\inst]" becomes "Server[HOST\INST]". Names without a backslash, or
            // containing dots or hyphens, do not match. Replace changes every occurrence of the
            // matched text in the uid.
            Regex reg = new Regex(@"(?<=Server\[)(\w{1,}\\\w{1,})(?=])");
            Match m = reg.Match(uid);
            return m.Success ? uid.Replace(m.Value, m.Value.ToUpperInvariant()) : uid;
        }
    }
}
