/*
 * Declares three payload-typed event classes, for metric data updates, data requests by string,
 * and monitor stop with a bool flag.
 */
using System;
using Devart.SytaTor.Monitor;
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Client
{
   public class MetricDataMonitorEvent : CompositePresentationEvent<EventArgs<IMetricData>>
   {
   }

   public class MetricDataRequestEvent : CompositePresentationEvent<EventArgs<string>>
   {
   }

   public class MonitorStoppedEvent : CompositePresentationEvent<EventArgs<bool>>
   {
   }
}
