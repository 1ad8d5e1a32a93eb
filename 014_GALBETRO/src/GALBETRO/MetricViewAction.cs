/*
 * Pairs an integer id with a handler that ignores its arguments and simply calls Update on the
 * given metric view.
 */
using System;
using Devart.SytaTor.Monitor.Client;

namespace GALBETRO
{
	internal class MetricViewAction : IMetricViewAction
	{
		public Action<IMetricView, IMetricViewActionArguments> Handler => delegate(IMetricView v, IMetricViewActionArguments _)
		{
			v.Update();
		};

		public int Id { get; private set; }

		public MetricViewAction(int id)
		{
			Id = id;
		}
	}
}
