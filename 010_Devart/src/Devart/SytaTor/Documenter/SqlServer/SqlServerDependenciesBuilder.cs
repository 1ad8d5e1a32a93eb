/*
 * Adapts the generic dependency builder to SQL Server objects. The constructor registers the
 * object-type group names the base builder works with. Lookups then translate between the specific
 * types stored in the models and the general names used in identifiers. Resolving a model rewrites
 * an identifier's ObjectType from any of the three function kinds to "Function", and from
 * "TableType" to "UserTableType". Building a dependency list goes the other way, trying each
 * concrete function kind, or "TableType", to find the matching item.
 */
using System.Collections.Generic;
using Devart.SytaTor.Documenter;
using Devart.Shell;

namespace Devart.SytaTor.Documenter.SqlServer
{
    class SqlServerDependenciesBuilder : DependeciesBuilder
    {
        public SqlServerDependenciesBuilder(IIocContainer container) : base(container)
        {
            // "Function" and "UserTableType" in this list are the general names that the two
            // overrides below translate to and from.
            this.groupNames.Add("Database");
            this.groupNames.Add("Table");
            this.groupNames.Add("View");
            this.groupNames.Add("Procedure");
            this.groupNames.Add("Function");
            this.groupNames.Add("User");
            this.groupNames.Add("DatabaseRole");
            this.groupNames.Add("ApplicationRole");
            this.groupNames.Add("Rule");
            this.groupNames.Add("Default");
            this.groupNames.Add("FullTextCatalog");
            this.groupNames.Add("Assembly");
            this.groupNames.Add("AsymmetricKey");
            this.groupNames.Add("Certificate");
            this.groupNames.Add("Contract");
            this.groupNames.Add("Trigger");
            this.groupNames.Add("EventNotification");
            this.groupNames.Add("MessageType");
            this.groupNames.Add("Queue");
            this.groupNames.Add("RemoteServiceBinding");
            this.groupNames.Add("Route");
            this.groupNames.Add("Schema");
            this.groupNames.Add("Service");
            this.groupNames.Add("SymmetricKey");
            this.groupNames.Add("Synonym");
            this.groupNames.Add("XmlSchemaCollection");
            this.groupNames.Add("TableValuedFunction");
            this.groupNames.Add("PartitionFunction");
            this.groupNames.Add("PartitionScheme");
            this.groupNames.Add("FullTextStoplist");
            this.groupNames.Add("BrokerPriority");
            this.groupNames.Add("Sequence");
            this.groupNames.Add("SearchPropertyList");
            this.groupNames.Add("UserDataType");
            this.groupNames.Add("UserTableType");
            this.groupNames.Add("TableType");
            this.groupNames.Add("ClrType");
        }

        protected override IDocModel GetDocModelFromIdentifier(DocModelIdentifier itemIdentifier, IDictionary<string, IList<IDocModel>> docModelItems)
        {
            // The identifier is changed in place, and only when a model was found, so the caller
            // sees the general type name afterwards.
            IDocModel result = base.GetDocModelFromIdentifier(itemIdentifier, docModelItems);
            if (result != null)
            {
                // For example, a model found with ObjectType "ScalarFunction" leaves
                // itemIdentifier.ObjectType set to "Function"; a "TableType" model leaves
                // "UserTableType".
                if (result.ObjectType == "AggregateFunction" ||
                    result.ObjectType == "TableValuedFunction" ||
                    result.ObjectType == "ScalarFunction")
                    itemIdentifier.ObjectType = "Function";
                else if (result.ObjectType == "TableType")
                    itemIdentifier.ObjectType = "UserTableType";
            }
            return result;
        }

        protected override List<object> GetListOfDependencies(IEnumerable<DocModelIdentifier> dependencies, IDictionary<string, IList<IDocModel>> docModelItems)
        {
            List<object> result = new List<object>();
            foreach (DocModelIdentifier it in dependencies)
            {
                if (it.ObjectType == "Function")
                {
                    bool added = false;
                    // Kinds are tried in this order and the first hit wins, so a table-valued and
                    // a scalar function with the same name resolve to the table-valued one.
                    foreach (string funType in new string[] { "TableValuedFunction", "AggregateFunction", "ScalarFunction" })
                    {
                        DocModelIdentifier itemIdentifier = new DocModelIdentifier { Name = it.Name, ObjectType = funType };
                        object fnItem = DependeciesBuilder.GetItemOfDependency(itemIdentifier, docModelItems);
                        // Getting back the very identifier that was passed in is treated as a
                        // miss; any other object counts as a found item.
                        if (fnItem != itemIdentifier)
                        {
                            result.Add(fnItem);
                            added = true;
                            break;
                        }
                    }
                    // When no kind matched, the original "Function" identifier is kept, so the
                    // dependency still appears in the list unresolved.
                    if (!added)
                    {
                        result.Add(it);
                    }
                }
                else if (it.ObjectType == "UserTableType")
                {
                    // Unlike the function branch, whatever comes back is added. If the lookup
                    // returns its argument on a miss, as the function branch assumes, an
                    // unresolved entry then carries "TableType" rather than "UserTableType".
                    DocModelIdentifier itemIdentifier = new DocModelIdentifier { Name = it.Name, ObjectType = "TableType" };
                    object tableType = DependeciesBuilder.GetItemOfDependency(itemIdentifier, docModelItems);
                    result.Add(tableType);
                }
                else
                {
                    result.Add(DependeciesBuilder.GetItemOfDependency(it, docModelItems));
                }
            }
            return result;
        }
    }
}
