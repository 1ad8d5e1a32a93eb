/*
 * Collects invalid database objects through a shared base: a derived class implements Search, adds
 * each object it finds with errors to PendingObjects, and calls ReportProgress to send those
 * objects through an IProgress and empty the list. The base also splits qualified object names
 * into database, schema and name parts with a name converter resolved from the container. It
 * locates where the first error's broken name appears in the object's source text. The container
 * and text cache are set once, in the constructor.
 */
using System;
using System.Collections.Generic;
using Devart.SytaTor;
using Devart.SytaTor.FindInvalidObjects;
using Devart.SytaTor.FindInvalidObjects.Models;
using Devart.SytaTor.FindInvalidObjects.Srategies.FastStrategy;
using Devart.SytaTor.Utils;
using Devart.Shell;

namespace BdSc
{
	internal abstract class InvalidObjectSearcherBase
	{
		/// <summary>
		/// Filled by derived searchers and drained by ReportProgress, which reports every entry and
		/// then clears the list.
		/// </summary>
		protected readonly IList<InvalidObjectModel> PendingObjects;
		/// <summary>
		/// Passed by the derived searcher to each InvalidObjectModel it creates.
		/// </summary>
		protected readonly TextCache Cache;
		
		private string name;
		private IIocContainer container;
		public InvalidObjectSearcherBase(IIocContainer container, TextCache textCache)
		{
			SetContainer(container);
			PendingObjects = new List<InvalidObjectModel>();
			Cache = textCache;
		}

		internal abstract void Search(System.Threading.CancellationToken cancellationToken, string databaseName, FindInvalidObjectParameters parameters, IList<InvalidObjectModel> invalidObjects,
			IProgress<InvalidObjectProgressEventArgs> progress);
		
		public string GetName()
		{
			return name;
		}
		protected void SetName(string value)
		{
			name = value;
		}

		protected IIocContainer GetContainer()
		{
			return container;
		}

		private void SetContainer(IIocContainer value)
		{
			container = value;
		}

		/// <summary>
		/// Each percentage comes from the object's position in the list: with 4 pending objects the
		/// reports carry 0, 25, 50 and 75. So 100 is sent only when nothing is pending, as a single
		/// report with no object. Clearing afterward keeps a later call from re-reporting the same
		/// objects.
		/// </summary>
		protected void ReportProgress(IProgress<InvalidObjectProgressEventArgs> progress)
		{
			if (PendingObjects == null || PendingObjects.Count == 0)
			{
				progress.Report(new InvalidObjectProgressEventArgs(100, this.GetName(), null));
				return;
			}
			int index = 0;
			foreach (var invalidObject in PendingObjects)
			{
				var args = new InvalidObjectProgressEventArgs(index * 100 / PendingObjects.Count, GetName(), invalidObject);
				progress.Report(args);
				index++;
			}
			PendingObjects.Clear();
		}
		/// <summary>
		/// Refreshes invalid object error line char positions
		/// </summary>
		protected void RefreshErrorPosition(InvalidObjectModel model)
		{
			// Only the first error gets a position, and only once. An error that already has a
			// position (a span that is not empty) is not recomputed.
			if((model.Errors.Count == 0) || !model.Errors[0].Position.IsEmpty)
			{
				return;
			}
			var script = model.SourceText;
			var brokenObjectName = model.Errors[0].BrokenObjectName;
			model.Errors[0].Position = ScriptReferenceLocator.FindReferenceSpan(GetContainer(), model.Errors[0].BrokenObjectNameParts["database"],
													model.Errors[0].BrokenObjectNameParts["schema"],
													script, brokenObjectName);
		}
		/// <summary>
		/// This is an iterator, so the checks below throw only when the result is first enumerated,
		/// not at the call. Unlike SplitBrokenObjectName, all three parts are required and the last
		/// key is "object".
		/// </summary>
		protected IEnumerable<Tuple<string, string>> SplitObjectFullName(string fullName)
		{
			ParseFullName(fullName, out var objectDatabaseName, out var objectSchemaName, out var objectName);

			if (string.IsNullOrEmpty(objectDatabaseName))
			{
				throw new ArgumentNullException("objectDatabaseName cannot be empty. Please check a sql script");
			}
			if (string.IsNullOrEmpty(objectSchemaName))
			{
				throw new ArgumentNullException("objectSchemaName cannot be empty. Please check a sql script");
			}
			if (string.IsNullOrEmpty(objectName))
			{
				throw new ArgumentNullException("objectName cannot be empty. Please check a sql script");
			}
            yield return new Tuple<string, string>("database", objectDatabaseName);
            yield return new Tuple<string, string>("schema", objectSchemaName);
            yield return new Tuple<string, string>("object", objectName);
		}
		
		/// <summary>
		/// Missing parts come from the defaults: "dbo.Missing" with defaults Sales and dbo yields
		/// database Sales, schema dbo and name Missing. Only the object name is required, and the
		/// last key is "name", not "object".
		/// </summary>
		protected IEnumerable<Tuple<string, string>> SplitBrokenObjectName(string fullName, string defaultDatabaseName, string defaultSchemaName)
		{
			ParseFullName(fullName, out var objectDatabaseName, out var objectSchemaName, out var objectName);

			if(string.IsNullOrEmpty(objectDatabaseName))
			{
				objectDatabaseName = defaultDatabaseName;
			}

			if (string.IsNullOrEmpty(objectSchemaName))
			{
				objectSchemaName = defaultSchemaName;
			}

			if (string.IsNullOrEmpty(objectName))
			{
				throw new ArgumentNullException("objectName cannot be empty. Please check a sql script");
			}
            
            yield return new Tuple<string, string>("database", objectDatabaseName);
            yield return new Tuple<string, string>("schema", objectSchemaName);
            yield return new Tuple<string, string>("name", objectName);
		}

		/// <summary>
		/// One part is a bare name, and two parts are schema and name. Anything longer uses its
		/// first three parts as database, schema and name. Outputs that are not set stay null.
		/// </summary>
		private void ParseFullName(string fullObjectName, out string objectDatabaseName, out string objectSchemaName, out string objectName)
		{
			objectDatabaseName = null;
			objectSchemaName = null;
			objectName = null;
			var nameConverter = GetContainer().Resolve<ISchemaObjectNameConverter>();
			var fullnameParts = nameConverter.Split(fullObjectName, true, true);
			if (fullnameParts.Length == 1)
			{
				objectName = fullnameParts[0];
				return;
			}
			if(fullnameParts.Length == 2)
			{
				objectSchemaName = fullnameParts[0];
				objectName = fullnameParts[1];
			}
			else
			{
				objectDatabaseName = fullnameParts[0];
				objectSchemaName = fullnameParts[1];
				objectName = fullnameParts[2];
			}
		}
	}
}
