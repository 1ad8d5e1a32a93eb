using System;
using Devart.Diagram;

namespace Devart.SytaTor.SqlServer.Profiler
{
	/// <summary>
	/// The element of a plan diagram whose hint is asked for.
	/// </summary>
	internal class ShowingTooltipEventArgs : EventArgs
	{
		public ShowingTooltipEventArgs(IModel model)
		{
			Model = model;
		}

		public IModel Model { get; private set; }
	}
}
