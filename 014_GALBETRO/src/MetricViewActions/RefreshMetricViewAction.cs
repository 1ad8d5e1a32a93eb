/*
 * Defines a metric view action with a fixed integer id whose handler, when invoked with a view and
 * arguments, makes that view update itself.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.SytaTor.Monitor.Client;

namespace MetricViewActions
{
    internal class RefreshMetricViewAction : IMetricViewAction
    {
        private int id;

        public Action<IMetricView, IMetricViewActionArguments> Handler
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Each read yields a delegate bound to this instance's Refresh.
                return Refresh;
            }
        }

        public int Id
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return id;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            private set
            {
                id = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public RefreshMetricViewAction(int id)
        {
            Id = id;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Refresh(IMetricView view, IMetricViewActionArguments arguments)
        {
            // The arguments are ignored; a null view would throw here.
            view.Update();
        }
    }
}
