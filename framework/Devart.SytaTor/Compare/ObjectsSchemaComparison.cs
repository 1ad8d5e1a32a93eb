/*
 * Compares two sets of database objects by turning each one into a SchemaObject through
 * DbObjectScripter and running SchemaComparison over the two lists. Each side's per-kind lists are
 * flattened into one list, which is wrapped in a ListSource and also in a
 * DbObjectsMetadataProvider exposed as SourceProvider or TargetProvider. A dictionary shared by
 * both ListSources remembers which IDbObject each SchemaObject came from, so every resulting pair
 * can be wrapped together with its original objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Compares the objects of two sides by their scripts (SchemaComparison over the scripts of
	/// the objects; the options IgnoreComments, IgnoreWhiteSpace and IgnoreCase apply).
	/// </summary>
	public class ObjectsSchemaComparison : ISchemaComparison, IDisposable
	{
		private static readonly string[] ExtraKinds = { "ApplicationRole", "DatabaseRole" };

		public IMetadataProvider SourceProvider { get; private set; }

		public IMetadataProvider TargetProvider { get; private set; }

		public IOptionGroup Options { get; set; }

		public bool UpdateStatusBar { get; set; } = true;

		/// <summary>
		/// Every kind of object.
		/// </summary>
		public IList<string> SupportedObjectTypes
		{
			// The list is built anew on each read; Distinct keeps an extra kind that
			// DbObjectType.All already lists from appearing twice.
			get { return DbObjectType.All.Kinds.Select(k => k.Name).Concat(ExtraKinds).Distinct().ToList(); }
		}

		public IComparisonResult Compare(IDictionary<string, IList<IDbObject>> sourceObjects, IDictionary<string, IList<IDbObject>> targetObjects, CancellationToken cancellationToken)
		{
			List<IDbObject> source = sourceObjects.Values.SelectMany(l => l).ToList();
			List<IDbObject> target = targetObjects.Values.SelectMany(l => l).ToList();
			// A side's server information is that of its first object that has one; it is null
			// when the side is empty or no object has it.
			SourceProvider = new DbObjectsMetadataProvider(source, source.Select(o => o.ServerInformation).FirstOrDefault(s => s != null), StorageTypes.None);
			TargetProvider = new DbObjectsMetadataProvider(target, target.Select(o => o.ServerInformation).FirstOrDefault(s => s != null), StorageTypes.None);
			// ListSource.GetObjects fills this dictionary as the comparison reads each side. The
			// lookups in the loop expect every pair's SchemaObject to be in it; if one is missing,
			// the indexer throws KeyNotFoundException.
			Dictionary<SchemaObject, IDbObject> origins = new Dictionary<SchemaObject, IDbObject>();
			ListSource sourceList = new ListSource(source, origins, cancellationToken);
			ListSource targetList = new ListSource(target, origins, cancellationToken);
			SchemaComparison comparison = new SchemaComparison
			{
				SourceProvider = sourceList,
				TargetProvider = targetList,
				ComparisonOptions = Options
			};
			ObjectsComparisonResult result = new ObjectsComparisonResult();
			foreach (SchemaComparisonObject pair in comparison.Compare())
			{
				cancellationToken.ThrowIfCancellationRequested();
				// A pair that is missing on one side has null there and gets a null object on that
				// side.
				IDbObject sourceObject = pair.Source != null ? origins[pair.Source] : null;
				IDbObject targetObject = pair.Target != null ? origins[pair.Target] : null;
				result.ComparisonObjects.Add(new ObjectsSchemaComparisonObject(pair, sourceObject, targetObject));
			}
			// The status bar text is cleared once all pairs are built, and only when
			// UpdateStatusBar is set and a status bar exists.
			if (UpdateStatusBar && ServiceManager.StatusBar != null)
			{
				ServiceManager.StatusBar.SetText(string.Empty);
			}
			return result;
		}

		public void Dispose()
		{
			// Only the two providers are released; the returned result keeps its pairs.
			SourceProvider = null;
			TargetProvider = null;
		}

		/// <summary>
		/// A side of the comparison: the scripts of its objects, each remembered with the object
		/// it was made from.
		/// </summary>
		private sealed class ListSource : ISchemaObjectSource, IMetadataProvider
		{
			private readonly IList<IDbObject> objects;
			private readonly IDictionary<SchemaObject, IDbObject> origins;
			private readonly CancellationToken cancellationToken;

			public ListSource(IList<IDbObject> objects, IDictionary<SchemaObject, IDbObject> origins, CancellationToken cancellationToken)
			{
				this.objects = objects;
				this.origins = origins;
				this.cancellationToken = cancellationToken;
			}

			public StorageTypes Type
			{
				get { return StorageTypes.None; }
			}

			public IServerInformation ServerInformation
			{
				get { return null; }
			}

			public string Name
			{
				get { return string.Empty; }
			}

			public void Close()
			{
			}

			public IList<SchemaObject> GetObjects()
			{
				List<SchemaObject> list = new List<SchemaObject>();
				foreach (IDbObject dbObject in objects)
				{
					cancellationToken.ThrowIfCancellationRequested();
					SchemaObject schemaObject = DbObjectScripter.ToSchemaObject(dbObject);
					// Each SchemaObject is recorded with its source object as soon as it is
					// produced, and cancellation is checked before each object.
					origins[schemaObject] = dbObject;
					list.Add(schemaObject);
				}
				return list;
			}
		}
	}
}
