using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.DbObjects;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// What IComparisonService.GetAlterScript compares: Source (the wanted objects), Target (the
	/// objects as they are) and the comparison options (null: the defaults).
	/// </summary>
	public interface IComparisonServiceParameters
	{
		IOptionGroup Options { get; set; }

		IList<IDbObject> Source { get; set; }

		IList<IDbObject> Target { get; set; }
	}
}
