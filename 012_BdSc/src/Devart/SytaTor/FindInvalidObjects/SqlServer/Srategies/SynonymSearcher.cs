/*
 * Finds synonyms whose base object cannot be resolved and reports each one as an invalid object.
 * Search runs SearchInvalidSynonyms and then reports progress. The search only runs when "Synonym"
 * is among the requested object types and the server reports synonym support. A single
 * sys.synonyms query returns only the broken synonyms. For each row the reader delegate builds a
 * one-line CREATE SYNONYM statement as source text and places the error span over the base object
 * name. It then fills the name parts and adds the model to the caller's list, to the base
 * InvalidObjects list and to the OnInvalidObjectFound event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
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
    /// Represents a class implementing the SameName strategy when searching for invalid synonym objects
    /// </summary>
    internal class SynonymSearcher : SearcherBase
    {
        #region Class constructors

        /// <summary>
        /// Initializes a new instance of the SynonymSearcher class.
        /// </summary>
        /// <param name="serviceProvider">An <b>IIocContainer</b> object.</param>
        /// <param name="cache">Document text cache</param>
        public SynonymSearcher(IIocContainer serviceProvider, TextCache cache) 
            : base(serviceProvider, cache)
        {
            base.SearchStrategyName = FindInvalidObjectsSR.SearcherNameSynonym;
        }

        #endregion

        #region Class methods

        internal override void Search(CancellationToken cancellationToken, string databaseName, FindInvalidObjectParameters parameters, IList<InvalidObjectModel> invalidObjects,
            IProgress<InvalidObjectProgressEventArgs> progress)
        {
            SearchInvalidSynonyms(cancellationToken, databaseName, parameters, invalidObjects);
            // Runs after the search returns, including when it exits early because synonyms are
            // not requested or supported, or on cancellation.
            ReportProgress(progress);
        }

        private void SearchInvalidSynonyms(CancellationToken cancellationToken, string databaseName, FindInvalidObjectParameters parameters, IList<InvalidObjectModel> invalidObjects)
        {
            // The cast needs ServerInformation to implement IPropertyProvider; otherwise it throws
            // before any query runs.
            bool isSynonymSupported = parameters.ObjectTypes.Any(t => t == "Synonym") &&
                ((IPropertyProvider)parameters.ConnectionSupport.ServerInformation).IsPropertySupported(
                "Synonym");
            if (!isSynonymSupported)
            {
                return;
            }
            // Returns only synonyms whose base object name gives NULL from OBJECT_ID; in the 0
            // branch of the CASE, the quoted local server name followed by a dot is removed from
            // the name before the lookup.
            QueryHelper.ExecuteUncommitedReader(parameters.ConnectionSupport,
$@"
SELECT synonym_id = s.object_id
      ,synonym_db = QUOTENAME(DB_NAME())
      ,synonym_name = QUOTENAME(SCHEMA_NAME(s.[schema_id])) + '.' + QUOTENAME(s.name)
      ,broken_obj_name = s.base_object_name
FROM sys.synonyms s
WHERE OBJECT_ID(
    CASE PATINDEX(s.base_object_name, QUOTENAME(@@servername) + '.')
        WHEN 0 THEN REPLACE(s.base_object_name, QUOTENAME(@@servername) + '.', '')
        ELSE s.base_object_name
    END) IS NULL
",
delegate(IDataReader reader)
            {
                while (reader.Read())
                {
                    // On cancellation the reader is disposed and the delegate returns; rows
                    // already handled stay in both lists.
                    if (cancellationToken.IsCancellationRequested)
                    {
                        ObjectExtensions.TryDispose(reader);
                        return;
                    }
                    var synonymId = reader.GetInt32(reader.GetOrdinal("synonym_id"));
                    var synonymDatabase = reader.GetString(reader.GetOrdinal("synonym_db"));
                    var synonymName = reader.GetString(reader.GetOrdinal("synonym_name"));
                    var synonymType = "Synonym";
                    var synonymBrokenObjectName = reader.GetString(reader.GetOrdinal("broken_obj_name"));

                    // synonym_db and synonym_name are already bracket-quoted by the query, giving
                    // a three-part name such as [db].[dbo].[S].
                    string synonymFullName = $"{synonymDatabase}.{synonymName}";
                    string query = $"CREATE SYNONYM {synonymName} FOR ";
                    // The span covers the base name inside the built statement: with synonymName
                    // [dbo].[S] the prefix "CREATE SYNONYM [dbo].[S] FOR " is 29 characters, so a
                    // 15-character base name spans columns 29 to 44 on row 0 of this one-line
                    // text.
                    var position = new TextSpan(new Point(query.Length, 0), 
                        new Point(query.Length + synonymBrokenObjectName.Length, 0));
                    query += $"{synonymBrokenObjectName};";
                    var errorObjectModel = new InvalidObjectModel(base.DatabaseObject)
                    {
                        Id = synonymId,
                        FullName = synonymFullName,
                        Type = synonymType,
                        Errors = new List<InvalidObjectError>
                        {
                            new InvalidObjectError
                            {
                                Message = $"The base object '{synonymBrokenObjectName}' does not exist for the synonym {synonymName}",
                                BrokenObjectName = synonymBrokenObjectName, 
                                Position = position
                            }
                        },
                        SourceText = query
                    };
                    // The loop below reads the "database" and "schema" entries, so SplitFullName
                    // must produce those keys here.
                    foreach (Tuple<string, string> fullNamePart in SplitFullName(synonymFullName))
                    {
                        errorObjectModel.FullNameParts.Add(fullNamePart.Item1, fullNamePart.Item2);
                    }
                    foreach (InvalidObjectError error in errorObjectModel.Errors)
                    {
                        // The broken name is split together with the synonym's own database and
                        // schema parts, and each resulting pair is stored on the error.
                        foreach (Tuple<string, string> brokenObjectNamePart in base.SplitBrokenObjectName(
                            error.BrokenObjectName, errorObjectModel.FullNameParts["database"], 
                            errorObjectModel.FullNameParts["schema"]))
                        {
                            error.BrokenObjectNameParts.Add(brokenObjectNamePart.Item1, brokenObjectNamePart.Item2);
                        }
                    }
                    // Every broken synonym is added to the caller's list, whatever its error
                    // count.
                    invalidObjects.Add(errorObjectModel);
                    // Errors holds exactly the one error built above, so this branch runs for
                    // every row and the model also goes into the base list and raises the event.
                    if (errorObjectModel.Errors.Count > 0)
                    {
                        base.InvalidObjects.Add(errorObjectModel);
                        base.OnInvalidObjectFound(errorObjectModel);
                    }
                }
            }, databaseName);
        } 
        #endregion
    }
}
