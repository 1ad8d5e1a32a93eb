/*
 * Builds the set of readers that load a SQL Server database model. FillServerReaders first adds a
 * result-set preloader, but only if the readers could not be filled from cache. It then adds a
 * database-name reader and a dynamic callback reader. Finally it passes one or both of them to a
 * registration helper for each kind of object, from dependencies through database options.
 */
using System.Linq;
using Devart.SytaTor;
using Devart.SytaTor.Repository;
using Devart.SytaTor.Utils;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.Common.SqlServer.SqlParser;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.SourceControl.SqlServer
{
    /// <summary>
    /// Provides a reader that uses a T-SQL scripts to read data model from schema.
    /// </summary>
    internal partial class SqlModelReader : SessionReader
    {
        protected override void FillServerReaders(IServerReaderContext context)
        {
            // The preloader is added only when filling from cache fails, so a cache hit skips it.
            if (!TryFillServerReadersFromCache(context))
            {
                SchemaResultSetPreloader preloader = new SchemaResultSetPreloader();
                context.AddReader(preloader);
            }

            DatabaseReader dbNameReader = new DatabaseReader();
            DynamicCallbackReader callbackReader = new DynamicCallbackReader();
            // The callback reader is registered under the database reader's name before either
            // reader is added to the context.
            callbackReader.RegisterCallback(dbNameReader.Name);
            context.AddReader(dbNameReader);
            context.AddReader(callbackReader);

            // Tables, views, columns, functions, procedures, indexes, triggers, synonyms and
            // sequences get callbackReader. Constraints, types and Service Broker get both
            // readers, and the rest get dbNameReader. The calls follow this fixed order.
            RegisterDependencyReaders(context, dbNameReader);
            RegisterDatabaseTagReaders(context, dbNameReader);
            RegisterVersionCustomPropertyReaders(context, dbNameReader);
            // Information schema view readers are registered twice, once with true and once with
            // false.
            RegisterInformationSchemaViewReaders(context, dbNameReader, true);
            RegisterInformationSchemaViewReaders(context, dbNameReader, false);
            RegisterUserConstraintReaders(context, dbNameReader);
            RegisterTableReaders(context, callbackReader);
            RegisterViewReaders(context, callbackReader);
            RegisterColumnReaders(context, callbackReader);
            RegisterFunctionReaders(context, callbackReader);
            RegisterProcedureReaders(context, callbackReader);
            RegisterIndexReaders(context, callbackReader);
            RegisterFullTextReaders(context, dbNameReader);
            RegisterConstraintReaders(context, dbNameReader, callbackReader);
            RegisterTriggerReaders(context, callbackReader);
            RegisterSynonymReaders(context, callbackReader);
            RegisterTypeReaders(context, dbNameReader, callbackReader);
            RegisterSequenceReaders(context, callbackReader);
            RegisterSchemaReaders(context, dbNameReader);
            RegisterXmlSchemaCollectionReaders(context, dbNameReader);
            RegisterSecurityReaders(context, dbNameReader);
            RegisterAssemblyReaders(context, dbNameReader);
            RegisterStorageReaders(context, dbNameReader);
            RegisterServiceBrokerReaders(context, dbNameReader, callbackReader);
            RegisterPartitionReaders(context, dbNameReader);
            RegisterExtendedPropertyReaders(context, dbNameReader);
            RegisterPermissionReaders(context, dbNameReader);
            RegisterDatabaseOptionReaders(context, dbNameReader);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlModelReader"/> class.
        /// </summary>
        public SqlModelReader()
        {
        }
    }
}
