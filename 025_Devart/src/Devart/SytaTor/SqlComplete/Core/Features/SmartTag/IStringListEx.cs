using System.Collections.Generic;

namespace Devart.SytaTor.SqlComplete.Core.Features.SmartTag
{
	/// <summary>
	/// A list of lines (the transaction log a smart tag writes its steps to).
	/// </summary>
	internal interface IStringListEx : IList<string>
	{
	}
}
