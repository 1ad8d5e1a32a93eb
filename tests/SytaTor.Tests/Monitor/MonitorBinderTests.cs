using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.Monitor.Client;
using GALBETRO;
using Xunit;

namespace SytaTor.Tests.Monitor
{
	/// <summary>
	/// The overview's views and binders, composed as SqlMonitorDocument composes them, turn
	/// the rows the running monitor publishes into the values shown (deltas, ratios, formats, one
	/// item per drive).
	/// </summary>
	[Collection("ServiceManager")]
	public class MonitorBinderTests
	{
		/// <summary>
		/// SqlMonitorDocument.CreateDriveDataBinder.
		/// </summary>
		private static IMetricDataBinder CreateDriveDataBinder()
		{
			// Builds the group for one drive, in the same order as SqlMonitorDocument. Item 0 is
			// the drive's name. Each later item is a difference between rows or a ratio of two
			// differences.
			var group = new MetricDataBinderGroup();
			group.Add(new ColumnDataBinder { Column = 0 });
			// Minus yields the step between a column's rows rather than its raw value. The
			// expected 2.5 shows this: 25 ms more read stall over 10 more reads.
			group.Add(new TransposableCalculatedDataBinder { Column = 1, Operation = CalculateMetricOperation.Minus });
			group.Add(new TransposableCalculatedDataBinder { Column = 2, Operation = CalculateMetricOperation.Minus });
			var reads = new TransposableCalculatedDataBinder { Column = 3, Operation = CalculateMetricOperation.Minus };
			var readStall = new TransposableCalculatedDataBinder { Column = 4, Operation = CalculateMetricOperation.Minus };
			// This becomes item 3: read stall over reads, rounded to one decimal. The read latency
			// view links to index 3, so reordering the Add calls would point it at another value.
			group.Add(new CalculatedDataBinder { LeftHandOperand = readStall, Operation = CalculateMetricOperation.Div, Precision = 1, RightHandOperand = reads });
			var writes = new TransposableCalculatedDataBinder { Column = 5, Operation = CalculateMetricOperation.Minus };
			var writeStall = new TransposableCalculatedDataBinder { Column = 6, Operation = CalculateMetricOperation.Minus };
			// Item 4 is the same ratio for writes.
			group.Add(new CalculatedDataBinder { LeftHandOperand = writeStall, Operation = CalculateMetricOperation.Div, Precision = 1, RightHandOperand = writes });
			return group;
		}

		[Fact]
		public void OverviewValuesComeFromTheCollectedRows()
		{
			string dataFile = MonitorFiles.CopyStandIn("monitor.standin");
			SynchronizationContext saved = SynchronizationContext.Current;
			// Views capture the current context when they are constructed, so this must be set
			// before any view below is created.
			SynchronizationContext.SetSynchronizationContext(new InlineSynchronizationContext());
			try
			{
				MonitorHost.Run(() =>
				{
					// The controller's Events aggregator is shared by every view built next, which
					// is how each view receives the metric rows it subscribes to by MetricId.
					var controller = new PerformanceMonitorController(ServiceManager.GetContainer(Constants.SqlProviderId), MonitorFiles.Connect(dataFile));
					IEventAggregator events = controller.Events;

					var transactions = new SingleValueMetricView(events)
					{
						Data = new TransposableCalculatedDataBinder { Operation = CalculateMetricOperation.Minus },
						MetricId = "PMID_TRANSACTIONS"
					};
					// Column 1 fills {0} and column 0 fills {1}. With 12 in column 1 and 40 in
					// column 0, the result is "12/40".
					var connectionsFormat = new FormattableDataBinder { Format = "{0}/{1}" };
					connectionsFormat.Add(new ColumnDataBinder { Column = 1 });
					connectionsFormat.Add(new ColumnDataBinder { Column = 0 });
					var connections = new SingleValueMetricView(events) { Data = connectionsFormat, MetricId = "PMID_CONNECTIONS" };
					// One drive group is made per drive by CreateDriveDataBinder. Options takes
					// item 0 (the name) of each group, and "All disks" comes first, as the assert
					// below expects.
					var driveSelector = new OptionsListSelectorView(events)
					{
						Data = new AllDisksDataBinder { CreateItemMethod = CreateDriveDataBinder },
						MetricId = "PMID_HDD_UTIL_TOTAL",
						Options = new DataBinderGroupItemLink(0, null)
					};
					var readLatency = new SingleValueMetricView(events) { Data = new DataBinderGroupItemLink(3, null), MetricId = "PMID_HDD_UTIL_TOTAL" };
					// Adding the view to the selector makes the selected drive's group the source
					// for its item-3 link.
					driveSelector.AddView(readLatency);

					// Start begins publishing. Stop runs in finally, so collection ends even when
					// an assertion throws.
					controller.Start();
					try
					{
						// Values arrive on the publishing thread, so the test polls instead of
						// reading them once.
						Assert.True(MonitorFiles.WaitFor(() => transactions.Data != null && connections.Data != null));
						Assert.Equal(30L, Convert.ToInt64(transactions.Data));
						Assert.Equal("12/40", connections.Data);

						// The options are filled before the first drive is selected, on the thread that publishes.
						Assert.True(MonitorFiles.WaitFor(() => driveSelector.Options is List<object> && driveSelector.SelectedIndex == 0));
						// The storage gives the newest rows first, so the drives come in reverse order.
						Assert.Equal(new object[] { "All disks", "D:", "C:" }, ((List<object>)driveSelector.Options).ToArray());

						// Choosing drive C: in the selector: 25 ms more read stall over 10 more reads.
						driveSelector.SelectedIndex = 2;
						// Equals compares the boxed double, so it must be exactly 2.5 after
						// rounding to one decimal.
						Assert.True(MonitorFiles.WaitFor(() => Equals(readLatency.Data, 2.5)));
					}
					finally
					{
						controller.Stop();
					}
				});
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(saved);
			}
		}

		[Fact]
		public void DivisionByZeroGivesZeroAndRoundsToThePrecision()
		{
			var left = new ColumnDataBinder { Column = 0 };
			var right = new ColumnDataBinder { Column = 1 };
			var ratio = new CalculatedDataBinder { LeftHandOperand = left, RightHandOperand = right, Operation = CalculateMetricOperation.Div, Precision = 2 };

			ratio.Update(new Devart.SytaTor.Monitor.MetricData("PMID_TEST", 10, 3));
			// 10 / 3 rounded to Precision 2 gives 3.33.
			Assert.Equal(3.33, ratio.Data);

			ratio.Update(new Devart.SytaTor.Monitor.MetricData("PMID_TEST", 10, 0));
			// A zero divisor yields 0 instead of an exception or infinity.
			Assert.Equal(0d, ratio.Data);
		}

		[Fact]
		public void SelectorWithoutViewsTakesTheSelection()
		{
			var drives = new MetricDataBinderGroup();
			drives.Add(new ColumnDataBinder { Column = 0 });
			// With no child views to forward the selection to, the selector still has to keep the
			// index it is given.
			var selector = new OptionsListSelectorView(new EventAggregator()) { Data = drives };

			selector.SelectedIndex = 0;
			Assert.Equal(0, selector.SelectedIndex);
		}

		[Fact]
		public void TransposableGroupMakesOneItemPerKey()
		{
			var group = new TransposableDataBinderGroup
			{
				CreateItemMethod = () =>
				{
					var item = new MetricDataBinderGroup();
					item.Add(new ColumnDataBinder { Column = 0 });
					item.Add(new ColumnDataBinder { Column = 1 });
					return item;
				}
			};
			// Rows 0 and 2 share the key "default", so only two items are made. The default item
			// keeps 12 from row 0, the newest, not 11 from row 2.
			var rows = new[]
			{
				new Devart.SytaTor.Monitor.MetricDataRecord(null, 2),
				new Devart.SytaTor.Monitor.MetricDataRecord(null, 2),
				new Devart.SytaTor.Monitor.MetricDataRecord(null, 2)
			};
			rows[0].Add("default"); rows[0].Add(12);
			rows[1].Add("internal"); rows[1].Add(3);
			rows[2].Add("default"); rows[2].Add(11);

			group.Update(new RecordsMetricData("PMID_CPU_UTIL_SERVER", rows));

			Assert.Equal(2, group.Items.Count);
			Assert.Equal(new object[] { "default", 12 }, ((IMetricDataBinderGroup)group.Items[0]).Items.Select(i => i.Data).ToArray());
			Assert.Equal(new object[] { "internal", 3 }, ((IMetricDataBinderGroup)group.Items[1]).Items.Select(i => i.Data).ToArray());
		}

		[Fact]
		public void ChartOfNestedGroupsHasOneSeriesPerKey()
		{
			SynchronizationContext saved = SynchronizationContext.Current;
			SynchronizationContext.SetSynchronizationContext(new InlineSynchronizationContext());
			try
			{
				var events = new EventAggregator();
				var pools = new ChartMetricGroupView(events)
				{
					Data = new TransposableDataBinderGroup
					{
						CreateItemMethod = () =>
						{
							var item = new MetricDataBinderGroup();
							item.Add(new ColumnDataBinder { Column = 0 });
							item.Add(new ColumnDataBinder { Column = 1 });
							return item;
						}
					},
					MetricId = "PMID_CPU_UTIL_SERVER"
				};
				var pool = new ChartMetricGroupView(events);
				// Each pool's line takes its value from item 1 and its title from item 0 of that
				// pool's group.
				pool.AddView(new LineChartMetricView(events) { Data = new DataBinderGroupItemLink(1, null), Title = new DataBinderGroupItemLink(0, null) });
				pools.AddView(pool);
				// The chart is named after the control's name, so it is found below as
				// "chartControl_pools".
				using (var control = new Devart.SytaTor.Monitor.UI.WinForms.ChartMetricViewControl("pools") { View = pools })
				{
					var rows = new[] { new Devart.SytaTor.Monitor.MetricDataRecord(null, 2), new Devart.SytaTor.Monitor.MetricDataRecord(null, 2) };
					rows[0].Add("default"); rows[0].Add(12);
					rows[1].Add("internal"); rows[1].Add(3);
					// Under the inline context the views handle the event before Publish returns,
					// so the chart can be read with no wait.
					events.GetEvent<MetricDataMonitorEvent>().Publish(new EventArgs<Devart.SytaTor.Monitor.IMetricData>(new RecordsMetricData("PMID_CPU_UTIL_SERVER", rows)));

					// The pools' group is rebuilt with one line per pool, and the chart with one series each.
					var chart = (DevExpress.XtraCharts.ChartControl)control.Controls.Find("chartControl_pools", true).Single();
					Assert.Equal(new[] { "default", "internal" }, chart.Series.Select(s => s.Name).ToArray());
				}
			}
			finally
			{
				SynchronizationContext.SetSynchronizationContext(saved);
			}
		}

		/// <summary>
		/// Metric data over given records (the storages' data, newest first).
		/// </summary>
		private class RecordsMetricData : Devart.SytaTor.Monitor.IMetricData
		{
			private readonly IEnumerable<System.Data.IDataRecord> records;

			public RecordsMetricData(string metricId, IEnumerable<System.Data.IDataRecord> records)
			{
				MetricId = metricId;
				// The sequence is kept as given and enumerated afresh on each GetEnumerator call.
				this.records = records;
			}

			/// <summary>
			/// Only the metric id and the records, in their given order, are supplied. There is no
			/// schema, and the data never reports itself as empty.
			/// </summary>
			public System.ComponentModel.PropertyDescriptorCollection DataSchema => null;

			public bool IsEmpty => false;

			public string MetricId { get; }

			public IEnumerator<System.Data.IDataRecord> GetEnumerator() => records.GetEnumerator();

			System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
		}
	}
}
