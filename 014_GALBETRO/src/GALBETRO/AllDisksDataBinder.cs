/*
 * Wraps a transposable group of per-disk binders and adds a synthetic all-disks entry that sums
 * their values. Each cycle runs BeginUpdate, Update per record and EndUpdate on the inner group.
 * EndUpdate then refreshes the aggregate once more than one disk exists or the aggregate was
 * already built. Items is filled only on an EndUpdate that finds it empty, with the aggregate
 * first and then the per-disk groups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Devart.SytaTor.Monitor;
using Devart.SytaTor.Monitor.Client;
using Devart.SytaTor.SqlServer;

namespace GALBETRO
{

	class AllDisksDataBinder : MetricDataBinder, ITransposableDataBinderGroup
	{
		readonly TransposableDataBinderGroup _binders;
		MetricDataBinderGroup _binderAll;
		readonly List<IMetricDataBinder> _items = new List<IMetricDataBinder>();

		public AllDisksDataBinder()
		{
			_binders = new TransposableDataBinderGroup();
		}

		public Func<IMetricDataBinder> CreateItemMethod {
			get => _binders.CreateItemMethod;
			set => _binders.CreateItemMethod = value;
		}

		public IReadOnlyList<IMetricDataBinder> Items => _items;

		public int KeyColumn {
			get => _binders.KeyColumn;
			set => _binders.KeyColumn = value;
		}

		public void Add(IMetricDataBinder binder) {		}

		public override void BeginUpdate(IMetricData data)
		{
			_binders.BeginUpdate(data);
		}

		public override void EndUpdate(IMetricData data)
		{
			_binders.EndUpdate(data);
			if (_binderAll is not null || _binders.Items.Count > 1) {
				UpdateAllDisksBinder();
			}

			// Only an empty list is filled, so later cycles leave its contents unchanged.
			if (_items.Count == 0) {
				if (_binderAll is not null) {
					_items.Add(_binderAll);
				}

				_items.AddRange(_binders.Items);
			}
		}

		public override bool Update(IDataRecord record)
		{
			return _binders.Update(record);
		}

		/// <summary>
		/// Sums item 1 and item 2 of every disk group, with null counted as 0, through dynamic
		/// addition. For example, values 3 and 5 and values 10 and 20 give 8 and 30, which become
		/// the third and fourth MetricData arguments under the all-disks title.
		/// </summary>
		IMetricData CreateAllDisksData()
		{
			dynamic currentDiskServiceTime = 0.0d;
			dynamic currentDiskRequestThroughput = 0.0d;
			foreach (IMetricDataBinderGroup diskBinders in _binders.Items) {
				dynamic serviceTimeMs = diskBinders.Items[1].Data;
				dynamic diskRequestsPersec = diskBinders.Items[2].Data;
				currentDiskServiceTime += serviceTimeMs ?? 0;
				currentDiskRequestThroughput += diskRequestsPersec ?? 0;
			}

			return new MetricData(null, SqlMonitorSR.Overview_MetricTitle_AllDisks, currentDiskServiceTime,
				currentDiskRequestThroughput, null, null, null);
		}

		void UpdateAllDisksBinder()
		{
			// Built lazily with six column binders for columns 0 to 5, which read back the row of
			// the aggregate MetricData.
			if (_binderAll is null) {
				_binderAll = new MetricDataBinderGroup {
					Group = this,
				};
				_binderAll.Add(new ColumnDataBinder() { Column = 0 });
				_binderAll.Add(new ColumnDataBinder() { Column = 1 });
				_binderAll.Add(new ColumnDataBinder() { Column = 2 });
				_binderAll.Add(new ColumnDataBinder() { Column = 3 });
				_binderAll.Add(new ColumnDataBinder() { Column = 4 });
				_binderAll.Add(new ColumnDataBinder() { Column = 5 });
			}

			IMetricData metric = CreateAllDisksData();
			_binderAll.BeginUpdate(metric);
			try {
				foreach (IDataRecord diskRecord in metric) {
					// The loop stops at the first record for which Update returns true, and
					// EndUpdate still runs through finally.
					if (_binderAll.Update(diskRecord))
						return;
				}
			} finally {
				_binderAll.EndUpdate(metric);
			}
		}
	}
}
