/*
 * Carries the option group and the source and target object lists that a comparison works on;
 * every property is settable.
 */
using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	public class ComparisonServiceParameters : IComparisonServiceParameters
	{
		public IOptionGroup Options { get; set; }

		public IList<IDbObject> Source { get; set; }

		public IList<IDbObject> Target { get; set; }
	}
}
