/*
 * Extends the base declaration resolver with SQL Server rules. When base resolution of a synonym
 * fails, the synonym is resolved again with default owners taken from its parent schema and
 * grandparent database. Database declarations whose synonym-referenced-type property is specified
 * queue an update to the loader. Column references resolve against table sources, and CTE tables
 * and DML aliases are preferred among candidates. Source types are widened with schemas, servers
 * and linked servers.
 */
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Search;
using Devart.Shell;
using Devart.Shell.Common;
using System;
using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Search
{
    internal class SqlDeclarationResolver : DeclarationResolver
    {
        public SqlDeclarationResolver(IIocContainer container, ISqlCompleteEnvironmentDescriptor environment) : base(container, environment) { }

        protected override bool ResolveInternal(IDeclaration declaration, IDefaultNameMap defaultOwners, IIncompletesStorage loader, bool force)
        {
            bool result = base.ResolveInternal(declaration, defaultOwners, loader, force);
            // The synonym retry happens only after the base resolution has failed.
            if (!result && declaration.Type.Contains(DeclarationType.Synonym))
            {
                // The cast requires synonym declarations to implement IDeclarationReference.
                result = ResolveSynonym((IDeclarationReference)declaration, defaultOwners, loader);
            }

            // This runs whether or not resolution succeeded.
            if (declaration != null && declaration.Type.Contains(DeclarationType.Database))
            {
                if (declaration.CheckPropertyStatus("SynonymReferencedTypeProperty", PropertyStatus.Specified))
                {
                    // The update names that property with reason DeclarationDataGeneration, so the
                    // loader can regenerate that data.
                    loader.AddUpdateInfo(SqlCompleteUtils.GetUpdateInfo(declaration, DeclarationUpdateReason.DeclarationDataGeneration, "SynonymReferencedTypeProperty"));
                }
            }

            return result;
        }

        protected override BitSet GetReferencedType(IDeclarationReference declaration)
        {
            // The comparison is exact, so only a type of exactly Column or MultiColumn resolves
            // against table sources.
            if (declaration.Type == DeclarationType.MultiColumn || declaration.Type == DeclarationType.Column)
            {
                return TypesTree.TableSourceTypes;
            }
            return base.GetReferencedType(declaration);
        }

        protected override IDeclaration GetFitDeclaration(IDeclarationReference declaration, IList<IDeclaration> candidates)
        {
            // If the referenced type overlaps either mask, the first candidate in list order whose
            // type is exactly CteTable or DmlAlias wins; otherwise the base picks.
            if (IntersectionMasks(declaration.ReferencedType, DeclarationType.CteTable | DeclarationType.DmlAlias))
            {
                foreach (IDeclaration candidate in candidates)
                {
                    if (candidate.Type == DeclarationType.CteTable || candidate.Type == DeclarationType.DmlAlias)
                    {
                        return candidate;
                    }
                }
            }
            return base.GetFitDeclaration(declaration, candidates);
        }

        protected override BitSet GetSourceTypes(BitSet type)
        {
            var result = base.GetSourceTypes(type);
            // For example, a type that includes any schema-level object also gains Schema as a
            // source.
            if (IntersectionMasks(DeclarationType.SchemaLevelObjects, type))
            {
                result |= DeclarationType.Schema;
            }
            if (IntersectionMasks(DeclarationType.ServerLevelObjects, type))
            {
                result |= DeclarationType.LinkedServer | DeclarationType.Server;
            }
            // A second base pass adds the sources of the types just added. The returned set always
            // contains the original type.
            result |= base.GetSourceTypes(result);
            return type | result;
        }

        private bool ResolveSynonym(IDeclarationReference declaration, IDefaultNameMap defaultOwners, IIncompletesStorage loader)
        {
            bool result = false;
            if (declaration.ReferencedType != null)
            {
                // The parent is used as the schema and the grandparent as the database when the
                // owners are set below.
                var schemaName = declaration?.Parent?.Name;
                var databaseName = declaration?.Parent?.Parent?.Name;
                // An unqualified synonym gets no retry and stays unresolved.
                if (string.IsNullOrEmpty(schemaName) && string.IsNullOrEmpty(databaseName))
                {
                    return result;
                }

                // Resolution works on a clone, so the caller's default owners are left unchanged;
                // defaultOwners must implement ICloneable.
                var clonedDefaultOwners = (IDefaultNameMap)((ICloneable)defaultOwners).Clone();
                if (!string.IsNullOrEmpty(schemaName))
                {
                    clonedDefaultOwners.SetCurrentOwner(DeclarationType.Schema, schemaName);
                }

                if (!string.IsNullOrEmpty(databaseName))
                {
                    clonedDefaultOwners.SetCurrentOwner(DeclarationType.Database, databaseName);
                }

                // The current names are read from the original map, before the clone's overrides.
                string currentSchemaName = defaultOwners.GetCurrentOwner(DeclarationType.Schema);
                string currentDatabaseName = defaultOwners.GetCurrentOwner(DeclarationType.Database);
                if (!(result = FillReference(declaration, clonedDefaultOwners, loader)))
                {
                    string additionalSchemaName = null;
                    // Example: a synonym in database Sales while the current one is Main retries
                    // with schema dbo. In the same database but schema hr against a current dbo,
                    // it retries with dbo. A missing database parent also counts as different when
                    // a current database is set.
                    if (databaseName != currentDatabaseName)
                    {
                        additionalSchemaName = "dbo";
                    }
                    else if (schemaName != currentSchemaName)
                    {
                        additionalSchemaName = currentSchemaName;
                    }

                    if (!string.IsNullOrEmpty(additionalSchemaName))
                    {
                        clonedDefaultOwners.SetCurrentOwner(DeclarationType.Schema, additionalSchemaName);
                        // The second attempt keeps the database owner already set on the clone.
                        return FillReference(declaration, clonedDefaultOwners, loader);
                    }
                }
            }
            return result;
        }
    }
}
