using System;
using System.Collections.Generic;

namespace Devart.Diagram
{
	/// <summary>
	/// The action types a diagram offers.
	/// </summary>
	public class ActionCollection : List<Type>
	{
	}
}
