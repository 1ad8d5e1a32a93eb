/*
 * Holds the result of an object comparison and passes its chosen pairs to a synchronization
 * strategy. Initialize must come first: it sets the result, options and providers and clears any
 * earlier dependencies. UpdateAdditionalDependencies may then mark more pairs as included, and
 * Synchronize passes the included pairs that differ to SynchronizationStrategy, together with
 * TargetProvider and Options.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Synchronizes the pairs of a comparison of objects that are taken (Include) through its
	/// strategy. UpdateAdditionalDependencies also takes the differing pairs whose objects the
	/// scripts of the taken source objects name.
	/// </summary>
	public class ObjectsSchemaSynchronization : ISchemaSynchronization, IDisposable
	{
		private IComparisonResult result;
		private readonly List<ISchemaComparisonObject> additionalDependencies = new List<ISchemaComparisonObject>();

		public IMetadataProvider SourceProvider { get; private set; }

		public IMetadataProvider TargetProvider { get; private set; }

		public IOptionGroup Options { get; set; }

		public bool UpdateStatusBar { get; set; } = true;

		public IList<IDbObject> SourceDependencies { get; set; }

		public IList<IDbObject> TargetDependencies { get; set; }

		public ISchemaSynchronizationStrategy SynchronizationStrategy { get; set; }

		public void Initialize(IComparisonResult result, IOptionGroup options, IMetadataProvider sourceProvider, IMetadataProvider targetProvider)
		{
			this.result = result;
			Options = options;
			SourceProvider = sourceProvider;
			TargetProvider = targetProvider;
			additionalDependencies.Clear();
		}

		private IEnumerable<ISchemaComparisonObject> Pairs
		{
			// Before Initialize, or after Dispose, there is no result and the sequence is empty.
			get { return result != null ? result.ComparisonObjects.OfType<ISchemaComparisonObject>() : Enumerable.Empty<ISchemaComparisonObject>(); }
		}

		public void UpdateAdditionalDependencies()
		{
			additionalDependencies.Clear();
			// When neither dependency list is set, nothing is added; the contents of the lists are
			// not read here.
			if (SourceDependencies == null && TargetDependencies == null)
			{
				return;
			}
			List<ISchemaComparisonObject> pairs = Pairs.ToList();
			// This is a breadth-first walk: the source script of each included pair is searched
			// for the names of other pairs. A pair that is found becomes included, is flagged
			// IncludedAsDependency, is recorded, and is queued so that its own script is searched
			// too, which makes the inclusion transitive. Because only pairs that are not yet
			// included are taken, each pair enters the queue at most once and the walk ends.
			Queue<ISchemaComparisonObject> taken = new Queue<ISchemaComparisonObject>(pairs.Where(p => p.Include));
			while (taken.Count > 0)
			{
				ISchemaComparisonObject pair = taken.Dequeue();
				string script = pair.SourceScript;
				if (string.IsNullOrEmpty(script))
				{
					continue;
				}
				foreach (ISchemaComparisonObject other in pairs)
				{
					// Equal pairs and pairs with no source script are never pulled in.
					if (other.Include || other.State == ComparisonState.Equal || other.SourceScript == null || !Names(script, other))
					{
						continue;
					}
					other.Include = true;
					other.IncludedAsDependency = true;
					additionalDependencies.Add(other);
					taken.Enqueue(other);
				}
			}
		}

		/// <summary>
		/// True when the script names the pair's object ([schema].[name] or schema.name).
		/// </summary>
		private static bool Names(string script, ISchemaComparisonObject pair)
		{
			if (string.IsNullOrEmpty(pair.SchemaName))
			{
				return false;
			}
			// Schema and name may each be bracketed or bare; a bare schema must start at a word
			// boundary, a bare name must end at one, and whitespace may surround the dot. For dbo
			// and Orders, '[dbo].[Orders]', 'DBO . orders' and '[dbo].Orders' match, while
			// 'dbo.OrdersArchive' does not.
			string pattern = @"(\[" + Regex.Escape(pair.SchemaName) + @"\]|\b" + Regex.Escape(pair.SchemaName) + @")\s*\.\s*(\[" + Regex.Escape(pair.Name) + @"\]|" + Regex.Escape(pair.Name) + @"\b)";
			return Regex.IsMatch(script, pattern, RegexOptions.IgnoreCase);
		}

		public IList<ISchemaComparisonObject> GetAdditionalDependencies()
		{
			// Returns a copy, so callers cannot change the recorded list.
			return additionalDependencies.ToList();
		}

		public IList<string> Synchronize(CancellationToken cancellationToken)
		{
			if (SynchronizationStrategy == null)
			{
				throw new InvalidOperationException("The synchronization has no strategy.");
			}
			// Included pairs whose state is Equal are left out.
			List<ISchemaComparisonObject> taken = Pairs.Where(p => p.Include && p.State != ComparisonState.Equal).ToList();
			return SynchronizationStrategy.Synchronize(taken, TargetProvider, Options, cancellationToken);
		}

		public void Dispose()
		{
			result = null;
			additionalDependencies.Clear();
		}
	}
}
