/*
 * Reports references to indexes in module source text when no index of that name exists anywhere
 * in the database. SearchInvalidIndexes finds references with ScriptReferenceLocator and counts
 * matching rows in sys.indexes for each index reference. Every missing index becomes a separate
 * InvalidObjectModel of type "Index" that reuses the module's name and source text. It is stored
 * in the shared base InvalidObjects list and announced through OnInvalidObjectFound.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Devart.SytaTor;
using Devart.SytaTor.FindInvalidObjects;
using Devart.SytaTor.FindInvalidObjects.Models;
using Devart.SytaTor.FindInvalidObjects.Srategies.FastStrategy;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace Devart.SytaTor.FindInvalidObjects.SqlServer.Srategies
{
    /// <summary>
    /// Represents a class implementing the SameName strategy when searching for invalid index objects
    /// </summary>
    internal class IndexSearcher : SearcherBase
    {
        #region Class constructors

        /// <summary>
        /// Initializes a new instance of the IndexSearcher class.
        /// </summary>
        /// <param name="serviceProvider">An <b>IIocContainer</b> object.</param>
        /// <param name="cache">Document text cache</param>
        public IndexSearcher(IIocContainer serviceProvider, TextCache cache) 
            : base(serviceProvider, cache)
        {
            base.SearchStrategyName = FindInvalidObjectsSR.SearcherNameIndexes;
        }

        #endregion

        #region Class methods

        internal override void Search(CancellationToken cancellationToken, string databaseName, FindInvalidObjectParameters parameters, IList<InvalidObjectModel> invalidModuleObjects,
            IProgress<InvalidObjectProgressEventArgs> progress)
        {
        }

        private void SearchInvalidIndexes(CancellationToken cancellationToken, string databaseName, FindInvalidObjectParameters parameters, IList<InvalidObjectModel> invalidModuleObjects)
        {
            foreach (InvalidObjectModel invalidModuleObject in invalidModuleObjects)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }
                // Modules that already carry errors are skipped, so only clean modules are
                // scanned.
                if (invalidModuleObject.Errors.Count > 0)
                {
                    continue;
                }
                var sourceText = invalidModuleObject.SourceText;
                if (string.IsNullOrEmpty(sourceText))
                {
                    continue;
                }
                var objectReferences = BdSc.ScriptReferenceLocator.GetReferences(GetContainer(),
                    databaseName, "dbo", sourceText);
                foreach (IDbObjectReference objectReference in objectReferences)
                {
                    // Only index references are checked; every other object type is ignored.
                    if (objectReference.ObjectType != DbObjectType.Index)
                    {
                        continue;
                    }

                    // The match is by index name only across all tables: if IX_Date exists on any
                    // two tables, the count is 2 and the reference counts as valid. Single quotes
                    // are doubled to keep the name inside the SQL literal.
                    int indexExists = Convert.ToInt32(QueryHelper.ExecuteUncommitedScalar(parameters.ConnectionSupport, string.Format(@"
SELECT  count(*) FROM sys.indexes
WHERE name = '{0}'
-- AND object_id = OBJECT_ID('Schema.YourTableName')
", objectReference.Name.Replace("'", "''")), databaseName));
                    if (indexExists > 0)
                    {
                        continue;
                    }

                    // A new model is built for each missing index, and the original module model
                    // is left unchanged, so one module can give several "Index" entries.
                    var objectName = objectReference.Name;
                    var errors = new List<InvalidObjectError>
                    {
                        new InvalidObjectError
                        {
                            Message = $"The index {objectName} does not exist.",
                            BrokenObjectName = objectName,
                            Position = (objectReference.Location as ScriptLocation).Span
                        }
                    };
                    // SourceText is the module's own text, so the error Position, taken from the
                    // reference span, points into that text.
                    var errorObjectModel = new InvalidObjectModel(DatabaseObject)
                    {
                        FullName = invalidModuleObject.FullName,
                        Type = "Index",
                        Errors = errors,
                        SourceText = sourceText
                    };
                    base.InvalidObjects.Add(errorObjectModel);
                    base.OnInvalidObjectFound(errorObjectModel);
                }
            }
        } 
        #endregion
    }
}
