/*
 * Finds invalid objects in one database in two passes and reports after each. The first pass runs
 * one batch that lists unresolved references from the dependency catalog. The same batch also
 * lists every other non-schema-bound, unencrypted module of the checked kinds, with no error; each
 * row becomes an InvalidObjectModel in the caller's list. The second pass takes each object in
 * that list that still has no error, runs sp_refreshsqlmodule on it inside a rolled-back
 * transaction, and turns a returned error message into an error. Objects that gain errors are
 * queued in PendingObjects, given a source position, and then reported.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Devart.SytaTor;
using Devart.SytaTor.FindInvalidObjects;
using Devart.SytaTor.FindInvalidObjects.Models;
using Devart.SytaTor.FindInvalidObjects.Srategies.FastStrategy;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Common;

namespace BdSc
{
	internal class PrimarySearcher : InvalidObjectSearcherBase
	{
		public PrimarySearcher(IIocContainer container, TextCache textCache) : base(container, textCache)
		{
			SetName(FindInvalidObjectsSR.SearcherNamePrimary);
		}

		/// <summary>
		/// Order matters: the dependency pass fills invalidObjects, including the error-free
		/// objects that the refresh pass then checks. Reporting between the passes sends the first
		/// pass's objects before the per-object refresh begins.
		/// </summary>
		internal override void Search(CancellationToken cancellationToken, string databaseName, FindInvalidObjectParameters parameters, IList<InvalidObjectModel> invalidObjects, IProgress<InvalidObjectProgressEventArgs> progress)
		{
			FindByDependencies(cancellationToken, databaseName, parameters, invalidObjects);
			ReportProgress(progress);
			FindByRefreshingModules(cancellationToken, databaseName, parameters, invalidObjects);
			ReportProgress(progress);
		}

		private void FindByDependencies(CancellationToken cancellationToken, string databaseName, FindInvalidObjectParameters findInvalidParameters, IList<InvalidObjectModel> invalidObjects)
		{
			var serverInformation = findInvalidParameters.ConnectionSupport.ServerInformation;
			// Quoted, comma-separated short type codes for the final IN filter; if the codes were
			// P and V this gives 'P','V'.
			var supportedObjectTypeString = string.Join(",", ObjectTypeLiterals.GetShortTypeNames(findInvalidParameters.ObjectTypes).Select(x => $"'{x}'"));
			// The Synapse variant reads definitions from sys.sql_modules, caps source_text at
			// NVARCHAR(4000), has no primary key on obj_id and has no XML schema check. The other
			// variant uses OBJECT_DEFINITION and NVARCHAR(MAX).
			var isAzureSynapseAnalytics = (bool)((IPropertyProvider)serverInformation).GetProperty("IsAzureSynapseAnalytics");

			// Step one keeps one row per referencing object whose unambiguous, local references do
			// not resolve. MAX picks a single name, so this step yields at most one error per
			// object. Names of four characters or fewer are dropped, as are inserted and deleted
			// inside triggers. Step two adds the modules not already listed, with NULL error
			// columns, as candidates for the refresh pass.
			string script = isAzureSynapseAnalytics
				? $@"

SET NOCOUNT ON;
IF OBJECT_ID('tempdb.dbo.#objects') IS NOT NULL
    DROP TABLE #objects

CREATE TABLE #objects (
      obj_id INT
    , full_obj_name NVARCHAR(1000)
    , obj_type CHAR(2)
    , broken_obj_name NVARCHAR(1000) NULL
    , err_message NVARCHAR(3000) NULL
    , source_text NVARCHAR(4000) NULL
)

INSERT INTO #objects (obj_id, full_obj_name, obj_type, broken_obj_name, err_message, source_text )
SELECT 
      t.referencing_id
    , full_obj_name = QUOTENAME(DB_NAME()) + '.' + QUOTENAME(SCHEMA_NAME(o.[schema_id])) + '.' + QUOTENAME(o.name)
    , o.[type]
    , broken_obj_name = t.obj_name
    , err_message = 'Invalid object name ''' + t.obj_name + ''''
    , source_text = sm.definition
FROM (
    SELECT
          d.referencing_id
        , obj_name = MAX(COALESCE(d.referenced_database_name + '.', '')
                + COALESCE(d.referenced_schema_name + '.', '')
                + d.referenced_entity_name)
    FROM sys.sql_expression_dependencies d
    WHERE d.is_ambiguous = 0
        AND d.referenced_id IS NULL
        AND d.referenced_server_name IS NULL -- ignore objects from Linked server
        AND CASE d.referenced_class -- if doesn’t exist
            WHEN 1 -- object
                THEN OBJECT_ID(
                    ISNULL(QUOTENAME(d.referenced_database_name), DB_NAME()) + '.' +
                    ISNULL(QUOTENAME(d.referenced_schema_name), SCHEMA_NAME()) + '.' +
                    QUOTENAME(d.referenced_entity_name))
            WHEN 6 -- or user datatype
                THEN TYPE_ID(
                    ISNULL(d.referenced_schema_name, SCHEMA_NAME()) + '.' + d.referenced_entity_name)
            END IS NULL
    GROUP BY d.referencing_id
) t
JOIN sys.objects o ON t.referencing_id = o.[object_id]
LEFT JOIN sys.sql_modules sm ON sm.object_id = t.referencing_id
WHERE LEN(t.obj_name) > 4 -- hide valid aliases
      AND NOT (o.[type] = 'TR' AND UPPER(t.obj_name) IN ('INSERTED', 'DELETED')) -- hide system table names in triggers.


INSERT INTO #objects (obj_id, full_obj_name, obj_type, broken_obj_name, err_message, source_text)
    SELECT
          sm.[object_id]
        , QUOTENAME(DB_NAME()) + '.' + QUOTENAME(SCHEMA_NAME(o.[schema_id])) + '.' + QUOTENAME(o.name)
        , o.[type]
        , NULL
        , err_message = NULL
        , source_text = sm.definition
    FROM sys.sql_modules sm
    JOIN sys.objects o ON sm.[object_id] = o.[object_id]
    LEFT JOIN (
        SELECT s.referenced_id
        FROM sys.sql_expression_dependencies s
        JOIN sys.objects o ON o.object_id = s.referencing_id
        WHERE s.is_ambiguous = 0
            AND s.referenced_server_name IS NULL
            AND o.[type] IN ('C', 'D', 'U')
        GROUP BY s.referenced_id
    ) sed ON sed.referenced_id = sm.[object_id]
    WHERE sm.is_schema_bound = 0 -- objects without SCHEMABINDING
        AND sm.[object_id] NOT IN (SELECT o2.obj_id FROM #objects o2)
        AND OBJECTPROPERTY(sm.[object_id], 'IsEncrypted') = 0
        AND (
              o.[type] IN ('IF', 'TF', 'V', 'TR', 'P', 'FN')
       )

	   
SELECT obj_id, full_obj_name, obj_type, broken_obj_name, err_message, source_text
FROM #objects
WHERE obj_type in ({supportedObjectTypeString})
"
				: $@"

SET NOCOUNT ON;
IF OBJECT_ID('tempdb.dbo.#objects') IS NOT NULL
    DROP TABLE #objects

CREATE TABLE #objects (
      obj_id INT PRIMARY KEY
    , full_obj_name NVARCHAR(1000)
    , obj_type CHAR(2)
    , broken_obj_name NVARCHAR(1000) NULL
    , err_message NVARCHAR(3000) NULL
    , source_text NVARCHAR(MAX) NULL
)

INSERT INTO #objects (obj_id, full_obj_name, obj_type, broken_obj_name, err_message, source_text )
SELECT 
      t.referencing_id
    , full_obj_name = QUOTENAME(DB_NAME()) + '.' + QUOTENAME(SCHEMA_NAME(o.[schema_id])) + '.' + QUOTENAME(o.name)
    , o.[type]
    , broken_obj_name = t.obj_name
    , err_message = 'Invalid object name ''' + t.obj_name + ''''
    , source_text = OBJECT_DEFINITION (t.referencing_id)
FROM (
    SELECT
          d.referencing_id
        , obj_name = MAX(COALESCE(d.referenced_database_name + '.', '')
                + COALESCE(d.referenced_schema_name + '.', '')
                + d.referenced_entity_name)
    FROM sys.sql_expression_dependencies d
    WHERE d.is_ambiguous = 0
        AND d.referenced_id IS NULL
        AND d.referenced_server_name IS NULL -- ignore objects from Linked server
        AND CASE d.referenced_class -- if doesn’t exist
            WHEN 1 -- object
                THEN OBJECT_ID(
                    ISNULL(QUOTENAME(d.referenced_database_name), DB_NAME()) + '.' +
                    ISNULL(QUOTENAME(d.referenced_schema_name), SCHEMA_NAME()) + '.' +
                    QUOTENAME(d.referenced_entity_name))
            WHEN 6 -- or user datatype
                THEN TYPE_ID(
                    ISNULL(d.referenced_schema_name, SCHEMA_NAME()) + '.' + d.referenced_entity_name)
            WHEN 10 -- or XML schema
                THEN (
                    SELECT 1 FROM sys.xml_schema_collections x
                    WHERE x.name = d.referenced_entity_name
                        AND x.[schema_id] = ISNULL(SCHEMA_ID(d.referenced_schema_name), SCHEMA_ID())
                    )
            END IS NULL
    GROUP BY d.referencing_id
) t
JOIN sys.objects o ON t.referencing_id = o.[object_id]
WHERE LEN(t.obj_name) > 4 -- hide valid aliases
      AND NOT (o.[type] = 'TR' AND UPPER(t.obj_name) IN ('INSERTED', 'DELETED')) -- hide system table names in triggers.


INSERT INTO #objects (obj_id, full_obj_name, obj_type, broken_obj_name, err_message, source_text)
    SELECT
          sm.[object_id]
        , QUOTENAME(DB_NAME()) + '.' + QUOTENAME(SCHEMA_NAME(o.[schema_id])) + '.' + QUOTENAME(o.name)
        , o.[type]
        , NULL
        , err_message = NULL
        , source_text = OBJECT_DEFINITION (sm.[object_id])
    FROM sys.sql_modules sm
    JOIN sys.objects o ON sm.[object_id] = o.[object_id]
    LEFT JOIN (
        SELECT s.referenced_id
        FROM sys.sql_expression_dependencies s
        JOIN sys.objects o ON o.object_id = s.referencing_id
        WHERE s.is_ambiguous = 0
            AND s.referenced_server_name IS NULL
            AND o.[type] IN ('C', 'D', 'U')
        GROUP BY s.referenced_id
    ) sed ON sed.referenced_id = sm.[object_id]
    WHERE sm.is_schema_bound = 0 -- objects without SCHEMABINDING
        AND sm.[object_id] NOT IN (SELECT o2.obj_id FROM #objects o2)
        AND OBJECTPROPERTY(sm.[object_id], 'IsEncrypted') = 0
        AND (
              o.[type] IN ('IF', 'TF', 'V', 'TR', 'P', 'FN')
       )

	   
SELECT obj_id, full_obj_name, obj_type, broken_obj_name, err_message, source_text
FROM #objects
WHERE obj_type in ({supportedObjectTypeString})
";

			// Rows are read in the callback. On cancellation the reader is disposed and the
			// callback returns, and the rows already added stay in invalidObjects.
			QueryHelper.ExecuteUncommitedReader(findInvalidParameters.ConnectionSupport, script, reader =>
			{
				while (reader.Read())
				{
					if (cancellationToken.IsCancellationRequested)
					{
						ObjectExtensions.TryDispose(reader);
						return;
					}
					var objectId = reader.GetInt32(reader.GetOrdinal("obj_id"));
					var fullObjectName = reader.GetString(reader.GetOrdinal("full_obj_name"));
					// obj_type is CHAR(2), so a one-letter code comes back padded: 'P ' becomes
					// 'P' before the lookup.
					var objectType = ObjectTypeLiterals.GetFullTypeName(reader.GetString(reader.GetOrdinal("obj_type")).Trim());
					// Rows from step two have NULL broken_obj_name, err_message and source_text
					// (for encrypted or unreadable definitions). GetString throws on DBNull, so
					// NULL columns are read as null instead.
					var brokenObjectName = reader.IsDBNull(reader.GetOrdinal("broken_obj_name")) ? null : reader.GetString(reader.GetOrdinal("broken_obj_name"));
					var errorMessage = reader.IsDBNull(reader.GetOrdinal("err_message")) ? null : reader.GetString(reader.GetOrdinal("err_message"));
					var sourceText = reader.IsDBNull(reader.GetOrdinal("source_text")) ? null : reader.GetString(reader.GetOrdinal("source_text"));

					var invalidObject =
						new InvalidObjectModel(Cache)
							{Id = objectId, FullName = fullObjectName, Type = objectType, Errors = new List<InvalidObjectError>(), SourceText = sourceText};

					// Enumerating the iterator here is where its checks run. full_obj_name is
					// built from three QUOTENAME parts, so database, schema and object are all
					// present.
					foreach (var fullNamePart in SplitObjectFullName(fullObjectName))
					{
						invalidObject.FullNameParts.Add(fullNamePart.Item1, fullNamePart.Item2);
					}

					// Only step-one rows carry err_message. The stored message is built from the
					// resource format and the broken name, not from the SQL text.
					if (!string.IsNullOrEmpty(errorMessage))
					{
						invalidObject.Errors.Add(new InvalidObjectError
							{Message = string.Format(FindInvalidObjectsSR.SearcherMessageObjectAbsent, brokenObjectName), BrokenObjectName = brokenObjectName});
					}

					// A broken name without a database or schema takes the referencing object's
					// own. RefreshErrorPosition below reads the database and schema keys filled
					// here.
					foreach (var invalidObjectError in invalidObject.Errors)
					{
						foreach (var brokenObjectNamePart in SplitBrokenObjectName(invalidObjectError.BrokenObjectName,
							invalidObject.FullNameParts["database"], invalidObject.FullNameParts["schema"]))
						{
							invalidObjectError.BrokenObjectNameParts.Add(brokenObjectNamePart.Item1, brokenObjectNamePart.Item2);
						}
					}

					// Every row is kept, including error-free step-two rows, because
					// FindByRefreshingModules walks this list.
					invalidObjects.Add(invalidObject);

					// Only objects with an error are queued for the next ReportProgress and
					// located in their source.
					if (invalidObject.Errors.Count > 0)
					{
						PendingObjects.Add(invalidObject);
						RefreshErrorPosition(invalidObject);
					}
				}
			}, databaseName);
		}

		/// <summary>
		/// Returns at once unless the server information reports the refresh property as supported.
		/// Each object still without an error gets its own batch and reader.
		/// </summary>
		private void FindByRefreshingModules(CancellationToken cancellationToken, string databaseName, FindInvalidObjectParameters findInvalidParameters, IList<InvalidObjectModel> invalidObjects)
		{
			var serverInformation = findInvalidParameters.ConnectionSupport.ServerInformation;
			if(!serverInformation.IsPropertySupported("SupportsRefreshSqlModuleProcedure"))
			{
				return;
			}
			var schemaObjectConverter = GetContainer().Resolve<ISchemaObjectNameConverter>();
			foreach (var invalidObject in invalidObjects)
			{
				if (cancellationToken.IsCancellationRequested)
				{
					return;
				}
				// Objects that already have an error from the dependency pass are not refreshed.
				if (invalidObject.Errors.Count <= 0)
				{
					var isAzureSynapseAnalytics = (bool)((IPropertyProvider)serverInformation).GetProperty("IsAzureSynapseAnalytics");
					// The refresh runs inside a transaction that is rolled back on success, and
					// also on failure while one is still open, so the refresh is not kept. Success
					// returns one row of two NULLs; failure returns the error number, the message
					// and the definition. The name goes through DoubleStringQuote before it is
					// placed inside single-quoted literals.
					var script = isAzureSynapseAnalytics
						? $@"

BEGIN TRY
  BEGIN TRANSACTION
    EXEC sys.sp_refreshsqlmodule @name = '{schemaObjectConverter.DoubleStringQuote(invalidObject.FullName)}'
	SELECT NULL, NULL
  ROLLBACK TRANSACTION
END TRY
BEGIN CATCH
  IF XACT_STATE() != 0
     ROLLBACK TRANSACTION
	 SELECT ERROR_NUMBER(), ERROR_MESSAGE(), sm.definition FROM sys.sql_modules sm WHERE sm.object_id = OBJECT_ID(('{schemaObjectConverter.DoubleStringQuote(invalidObject.FullName)}'))
END CATCH
"
						: $@"

BEGIN TRY
  BEGIN TRANSACTION
    EXEC sys.sp_refreshsqlmodule @name = '{schemaObjectConverter.DoubleStringQuote(invalidObject.FullName)}'
	SELECT NULL, NULL
  ROLLBACK TRANSACTION
END TRY
BEGIN CATCH
  IF XACT_STATE() != 0
     ROLLBACK TRANSACTION
	 SELECT ERROR_NUMBER(), ERROR_MESSAGE(), OBJECT_DEFINITION (OBJECT_ID(('{schemaObjectConverter.DoubleStringQuote(invalidObject.FullName)}')))
END CATCH
";
					QueryHelper.ExecuteUncommitedReader(findInvalidParameters.ConnectionSupport, script, reader =>
					{
						while (reader.Read())
						{
							if (cancellationToken.IsCancellationRequested)
							{
								ObjectExtensions.TryDispose(reader);
								return;
							}
							// Column 0 is read as an object and converted, so the error number
							// arrives as text. The NULL in the success row leaves it null, which
							// skips the next check.
							var errorNumber = reader.IsDBNull(0) ? null : Convert.ToString(reader.GetValue(0));
							var errorMessage = reader.IsDBNull(1) ? null : reader.GetString(1);
							// Error 15165 is only traced. The return ends reading for this object
							// without recording an error.
							if (!string.IsNullOrEmpty(errorNumber) && (Convert.ToInt32(errorNumber) == 15165))
							{
								Tracer.WriteErrorLine(errorMessage);
								return;
							}
							if(!string.IsNullOrEmpty(errorMessage))
							{
								string brokenObjectName = null;
								// The broken name is the first single-quoted text in the message.
								// For "Invalid object name 'dbo.Missing'." the lazy match is
								// 'dbo.Missing', and stripping the quotes gives dbo.Missing.
								MatchCollection matches = Regex.Matches(errorMessage, @"'(.*?)'");
								if(matches.Count > 0)
								{
									brokenObjectName = matches[0].Value.Replace("'", "");
								}
								if(string.IsNullOrEmpty(brokenObjectName))
								{
									//Failed to parse error message
									Tracer.WriteErrorLine($"Could not parse a broken object name from the message {errorMessage}");
									return;
								}

								var errorObject = new InvalidObjectError
								{
									Message = Convert.ToString(errorMessage),
									BrokenObjectName = brokenObjectName
								};
								invalidObject.Errors.Add(errorObject);
								// Source text from the first pass is kept; the catch row's third
								// column is used only when none was read.
								if(string.IsNullOrEmpty(invalidObject.SourceText))
								{
									invalidObject.SourceText = reader.GetString(2);
								}
								// As in the first pass, the object's database and schema serve as
								// defaults, so RefreshErrorPosition can read those keys.
								foreach (var invalidObjectError in invalidObject.Errors)
								{
									foreach (var brokenObjectNamePart in SplitBrokenObjectName(invalidObjectError.BrokenObjectName,
										invalidObject.FullNameParts["database"], invalidObject.FullNameParts["schema"]))
									{
										invalidObjectError.BrokenObjectNameParts.Add(brokenObjectNamePart.Item1, brokenObjectNamePart.Item2);
									}
								}
								// Queued objects are sent by the second ReportProgress call in
								// Search.
								PendingObjects.Add(invalidObject);
								RefreshErrorPosition(invalidObject);
							}
						}
					}, databaseName);
				}
			}
		}
	}
}
