/*
 * Lists the synonyms of one schema, or a single synonym, by running one catalog query. Each row is
 * formatted as "schema.name for base_object", for example "dbo.S1 for other.dbo.T", and no rows
 * give NothingFound. The work runs synchronously and is returned as a completed task.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.SytaTor.Copilot.Data;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// Lists the synonyms of a schema with the objects they stand for.
	/// </summary>
	public class SynonymMetadataProvider : MetadataProviderBase, IMetadataProvider
	{
		private const string SynonymsQuery =
			"SELECT s.name AS schema_name, sn.name AS object_name, sn.base_object_name\r\n" +
			"FROM sys.synonyms sn JOIN sys.schemas s ON s.schema_id = sn.schema_id\r\n" +
			"WHERE s.name = @schema AND (@name IS NULL OR sn.name = @name)\r\n" +
			"ORDER BY sn.name";

		public SynonymMetadataProvider(IIocContainer container)
			: base(container)
		{
		}

		public Task<string> GetMetadataAsync(CopilotContext context, ParametersMap parameters, CancellationToken cancellationToken)
		{
			// Cancellation is checked only once, before the query runs.
			cancellationToken.ThrowIfCancellationRequested();
			var lines = new List<string>();
			// A missing schema falls back to dbo. A missing name is sent as DBNull, so the "@name
			// IS NULL" branch of the query returns every synonym of the schema.
			ExecuteReader(context, SynonymsQuery, new Hashtable { { "@schema", GetSchemaName(context, parameters) ?? "dbo" }, { "@name", (object)GetObjectName(parameters) ?? DBNull.Value } }, delegate (IDataReader reader)
			{
				while (reader.Read())
				{
					lines.Add(GetString(reader, "schema_name") + "." + GetString(reader, "object_name") + " for " + GetString(reader, "base_object_name"));
				}
			});
			return Task.FromResult(lines.Count == 0 ? DeclarationFormatter.NothingFound : string.Join(Environment.NewLine, lines));
		}
	}
}
