using System;
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.FindInvalidObjects.Models;

namespace Devart.SytaTor.FindInvalidObjects.SqlServer.Srategies
{
	/// <summary>
	/// The searcher base under the names the strategies of this folder use.
	/// </summary>
	internal abstract class SearcherBase : BdSc.InvalidObjectSearcherBase
	{
		protected SearcherBase(IIocContainer container, TextCache textCache)
			: base(container, textCache)
		{
		}

		/// <summary>
		/// The searcher's name, shown as the progress step.
		/// </summary>
		protected string SearchStrategyName
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		/// <summary>
		/// The text cache of the search.
		/// </summary>
		protected TextCache DatabaseObject
		{
			get { return Cache; }
		}

		/// <summary>
		/// The objects found since the last progress report.
		/// </summary>
		protected IList<InvalidObjectModel> InvalidObjects
		{
			get { return PendingObjects; }
		}

		protected IEnumerable<Tuple<string, string>> SplitFullName(string fullName)
		{
			return SplitObjectFullName(fullName);
		}

		/// <summary>
		/// Called for each object found: places its first error in its source text.
		/// </summary>
		protected void OnInvalidObjectFound(InvalidObjectModel model)
		{
			RefreshErrorPosition(model);
		}
	}
}
