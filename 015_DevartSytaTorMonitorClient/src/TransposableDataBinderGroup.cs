using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Devart.SytaTor.Monitor;

namespace Devart.SytaTor.Monitor.Client
{
	/// <summary>
	/// TransposableDataBinderGroup class
	/// </summary>
	public class TransposableDataBinderGroup : MetricDataBinder, ITransposableDataBinderGroup
	{
		private readonly TransposableCollection<IMetricDataBinder> items = new TransposableCollection<IMetricDataBinder>();

		private IComparable startKey;

		private int currentIndex;
		private TransposableCollection<IMetricDataBinder> currentItems;
		private IMetricData metricData;

		/// <summary>
		/// Gets or sets the create item method.
		/// </summary>
		/// <value>The create item method.</value>
		public Func<IMetricDataBinder> CreateItemMethod { get; set; }

		/// <summary>
		/// Gets the items.
		/// </summary>
		/// <value>The items.</value>
		public IReadOnlyList<IMetricDataBinder> Items
		{
			get { return items; }
		}

		/// <summary>
		/// Gets or sets the key column.
		/// </summary>
		/// <value>The key column.</value>
		public int KeyColumn { get; set; }

		/// <summary>
		/// Adds the specified data binder.
		/// </summary>
		/// <param name="dataBinder">The data binder.</param>
		public void Add(IMetricDataBinder dataBinder)
		{
		}

		/// <summary>
		/// Begins the update.
		/// </summary>
		/// <param name="data">The data.</param>
		public override void BeginUpdate(IMetricData data)
		{
			metricData = data;
			startKey = null;
			currentIndex = 0;
			// This copy tracks binders still waiting for data this round. Removing from it leaves
			// the permanent items list untouched.
			currentItems = new TransposableCollection<IMetricDataBinder>(items);

			foreach (var item in items)
				item.BeginUpdate(data);
		}

		/// <summary>
		/// Ends the update.
		/// </summary>
		/// <param name="data">The data.</param>
		public override void EndUpdate(IMetricData data)
		{
			metricData = null;

			foreach (var item in items)
			{
				item.EndUpdate(data);
				// Group is set only after the first EndUpdate. The items' own metric updates are
				// then routed through this group instead of running alone.
				item.Group = this;
			}

			base.EndUpdate(data);
		}

		/// <summary>
		/// Updates the data by the specified data record.
		/// </summary>
		/// <param name="record">The data record.</param>
		public override bool Update(IDataRecord record)
		{
			// Rows whose key column is null or not comparable are skipped and never end the
			// update.
			var key = record.GetValue(KeyColumn) as IComparable;
			if (key == null)
				return false;

			// The first key seen marks the start of a pass. Meeting it again means the rows have
			// wrapped round, so counting restarts at zero.
			if (startKey == null)
				startKey = key;
			else
			if (startKey.CompareTo(key) == 0)
			{
				// The next iteration over the records begun

				if (currentItems.Count == 0)
				{
					// All binders have been updated.
					return true;
				}

				currentIndex = 0;
			}

			// Items known before this pass are looked up by key, and a key beyond them gets a new
			// binder. Keys are expected to repeat in the same order on each pass over the records.
			var item = currentIndex < items.Count ? currentItems.Get(key) : CreateItem(key);
			if (item != null && item.Update(record))
				currentItems.Remove(key);

			currentIndex++;
			return false;
		}

		/// <summary>
		/// Creates the item.
		/// </summary>
		/// <param name="key">The key.</param>
		/// <returns></returns>
		private IMetricDataBinder CreateItem(IComparable key)
		{
			var item = CreateItemMethod();
			// A binder created mid-update must be started with the current data, because
			// BeginUpdate has already run for the others.
			item.BeginUpdate(metricData);
			items.Add(key, item);
			currentItems.Add(key, item);
			return item;
		}

		#region nested classes

		/// <summary>
		/// TransposableCollection class
		/// </summary>
		internal class TransposableCollection<TIValue> : IReadOnlyList<TIValue>
		{
			/// <summary>
			/// Keys are kept as an ordered list and matched with CompareTo, so lookup is linear.
			/// Add does not check for duplicates, and a repeated key is found only at its first
			/// position.
			/// </summary>
			private readonly List<Tuple<IComparable, TIValue>> keyValues;

			/// <summary>
			/// Initializes a new instance of the TransposableCollection class.
			/// </summary>
			public TransposableCollection()
			{
				keyValues = new List<Tuple<IComparable, TIValue>>();
			}

			/// <summary>
			/// Initializes a new instance of the TransposableCollection class.
			/// </summary>
			public TransposableCollection(TransposableCollection<TIValue> source)
			{
				keyValues = new List<Tuple<IComparable, TIValue>>(source.keyValues);
			}

			/// <summary>
			/// Gets the value by the key.
			/// </summary>
			/// <param name="key">The key.</param>
			public TIValue Get(IComparable key)
			{
				int index = GetIndex(key);
				return index >= 0 ? this[index] : default(TIValue);
			}

			/// <summary>
			/// Gets value by index. Precisely, the value corresponding to the index'th key.
			/// </summary>
			/// <param name="index">The index.</param>
			/// <returns></returns>
			public TIValue this[int index]
			{
				get { return keyValues[index].Item2; }
			}

			/// <summary>
			/// Gets the count.
			/// </summary>
			public int Count
			{
				get { return keyValues.Count; }
			}

			/// <summary>
			/// Adds the specified pair.
			/// </summary>
			/// <param name="key">The key.</param>
			/// <param name="value">The value.</param>
			public void Add(IComparable key, TIValue value)
			{
				keyValues.Add(new Tuple<IComparable, TIValue>(key, value));
			}

			/// <summary>
			/// Removes the specified pair.
			/// </summary>
			/// <param name="key">The key.</param>
			public void Remove(IComparable key)
			{
				int index = GetIndex(key);
				if (index >= 0)
					keyValues.RemoveAt(index);
			}

			/// <summary>
			/// Returns an enumerator.
			/// </summary>
			public IEnumerator<TIValue> GetEnumerator()
			{
				return EnumerateValues().GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}

			private IEnumerable<TIValue> EnumerateValues()
			{
				foreach (var pair in keyValues)
					yield return pair.Item2;
			}

			/// <summary>
			/// Returns the position of the first key equal to the argument, or -1. The argument
			/// must not be null.
			/// </summary>
			private int GetIndex(IComparable key)
			{
				int result = 0;

				foreach (var pair in keyValues)
				{
					if (key.CompareTo(pair.Item1) == 0)
						return result;

					result++;
				}

				return -1;
			}
		}
		#endregion
	}
}
