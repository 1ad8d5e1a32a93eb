/*
 * Loads metric definitions from XML, keeps them by id and refreshes their data in the background.
 * A loop on one locked connection advances each metric's schedule by 100 on every pass, roughly
 * every 100 ms. For each due metric it runs the pre-script, the query and the post-script, loading
 * the query's rows into the metric's storage through its adapter. Callers read stored rows by
 * metric name, or ask for an immediate refresh on a separate connection. The list storage and
 * keyed adapter below plug into that load path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using Devart.SytaTor;
using Devart.SytaTor.Data;
using Devart.SytaTor.Monitor;
using Devart.Shell;

namespace Devart.SytaTor.Monitor.Server
{
	public interface IPerformanceDataCollectingService : IDisposable
	{
		void LoadMetric(Stream stream);

		void LoadMetrics(string folder);

		void Start();
	}

	internal class PerformanceDataCollectingService : IPerformanceDataCollectingService, IDisposable, IPerformanceDataProvider, IMetricDataRequestListener
	{
		private readonly IIocContainer container;

		private readonly IDataConnectionSupport connectionSupport;

		private readonly Dictionary<string, MetricDescriptor> metrics = new Dictionary<string, MetricDescriptor>();

		/// <summary>
		/// Set by Start while the collecting task runs and nulled when it ends; Dispose cancels
		/// through it.
		/// </summary>
		private CancellationTokenSource cancellationSource;

		public PerformanceDataCollectingService(IDataConnectionSupport connectionSupport, IIocContainer container)
		{
			this.container = container;
			this.connectionSupport = connectionSupport;
		}

		/// <summary>
		/// One connection serves every pass. WaitOne returns true once cancellation is requested,
		/// which ends the loop and disposes the connection.
		/// </summary>
		private void CollectLoop(CancellationToken token)
		{
			using (IDbConnectionExtension connection = OpenConnection())
			{
				while (true)
				{
					List<MetricDescriptor> dueMetrics = GetDueMetrics();
					if (dueMetrics.Count > 0 && !token.IsCancellationRequested)
					{
						UpdateMetrics(connection, dueMetrics, token);
					}
					if (token.WaitHandle.WaitOne(100))
					{
						break;
					}
				}
			}
		}

		public void Dispose()
		{
			cancellationSource?.Cancel();
		}

		/// <summary>
		/// Adds a fixed 100 per call, so time spent running queries is not counted. Metrics with no
		/// interval, or whose limit is reached, are neither advanced nor returned.
		/// </summary>
		private List<MetricDescriptor> GetDueMetrics()
		{
			List<MetricDescriptor> result = new List<MetricDescriptor>();
			foreach (KeyValuePair<string, MetricDescriptor> item in metrics)
			{
				MetricUpdateInterval schedule = item.Value.Interval;
				if (schedule != null && !schedule.IsLimitReached)
				{
					schedule.ElapsedTicks = schedule.ElapsedTicks + 100;
					if (schedule.IsElapsed)
					{
						result.Add(item.Value);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Opens the connection support, then locks a connection set up with the database and the
		/// named locker. It opens that connection, and the caller disposes it.
		/// </summary>
		private IDbConnectionExtension OpenConnection()
		{
			connectionSupport.Open();
			IDbConnectionExtension dbConnectionExtension = connectionSupport.LockConnection(container.Resolve<LockConnectionContext>(Array.Empty<object>()).SetDatabase(connectionSupport).AddLockers("ReadUncommitedConnectionLocker"));
			((IDbConnection)dbConnectionExtension).Open();
			return dbConnectionExtension;
		}

		/// <summary>
		/// A script object is resolved only when a script exists, and both scripts share it. If the
		/// query or load throws, Reset and the post-script are skipped, so the interval stays
		/// unreset.
		/// </summary>
		private void UpdateMetric(IDbConnectionExtension connection, MetricDescriptor metric)
		{
			IDbCommand dbCommand = ((IDbConnection)connection).CreateCommand();
			IDbScript dbScript = ((metric.PreScript != null || metric.PostScript != null) ? container.Resolve<IDbScript>(Array.Empty<object>()) : null);
			if (dbScript != null)
			{
				dbScript.Connection = connection;
			}
			if (metric.PreScript != null)
			{
				dbScript.ScriptText = metric.PreScript;
				dbScript.Execute();
			}
			dbCommand.CommandText = metric.Query;
			using (IDataReader reader = dbCommand.ExecuteReader())
			{
				metric.DataStorage.Load(reader, metric.DataAdapter);
			}
			metric.Interval?.Reset();
			if (metric.PostScript != null)
			{
				dbScript.ScriptText = metric.PostScript;
				dbScript.Execute();
			}
		}

		/// <summary>
		/// Registers the definition by MetricId; a duplicate id throws before the interval is
		/// touched.
		/// </summary>
		public void LoadMetric(Stream stream)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(MetricDataDescriptorSerializable));
			MetricDescriptor metric = ((MetricDataDescriptorSerializable)xmlSerializer.Deserialize(stream)).ToDescriptor(container);
			metrics.Add(metric.MetricId, metric);
			if (metric.Interval != null)
			{
				// Starting one step short of UpdateInterval makes the first pass reach it exactly:
				// for 5000, ElapsedTicks starts at 4900 and becomes 5000.
				metric.Interval.ElapsedTicks = metric.Interval.UpdateInterval - 100;
			}
		}

		/// <summary>
		/// Reads the same *.xml names that SaveMetrics writes; an exception from any file stops the
		/// remaining files from loading.
		/// </summary>
		public void LoadMetrics(string folder)
		{
			foreach (string path in Directory.EnumerateFiles(folder, "*.xml"))
			{
				using (FileStream stream = File.OpenRead(path))
				{
					LoadMetric(stream);
				}
			}
		}

		/// <summary>
		/// Cancellation is checked only between metrics, so a running query finishes first; one
		/// metric's exception does not stop the rest.
		/// </summary>
		private void UpdateMetrics(IDbConnectionExtension connection, List<MetricDescriptor> dueMetrics, CancellationToken token)
		{
			foreach (MetricDescriptor item in dueMetrics)
			{
				if (token.IsCancellationRequested)
				{
					break;
				}
				try
				{
					UpdateMetric(connection, item);
				}
				catch (Exception)
				{
				}
			}
		}

		private void RunCollecting()
		{
			CollectLoop(cancellationSource.Token);
		}

		/// <summary>
		/// The token source must be in the field before the task starts, because RunCollecting
		/// reads its token there. Errors escaping the loop, such as a failed connection, go to the
		/// General output and end collecting.
		/// </summary>
		public async void Start()
		{
			using (cancellationSource = new CancellationTokenSource())
			{
				try
				{
					await Task.Factory.StartNew(RunCollecting);
				}
				catch (Exception ex)
				{
					ServiceManager.Output.OutputString("General", ex.Message, false);
				}
				finally
				{
					cancellationSource = null;
				}
			}
		}

		/// <summary>
		/// Returns null for an unknown name, or while the storage has no data yet, e.g. a list
		/// storage before its first load.
		/// </summary>
		public IMetricData GetMetricData(string name)
		{
			IEnumerable<IDataRecord> data = (metrics.TryGetValue(name, out var value) ? value.DataStorage.GetData() : null);
			if (data == null)
			{
				return null;
			}
			return new MetricDataCollection(name, data)
			{
				DataSchema = value.DataStorage.DataSchema
			};
		}

		/// <summary>
		/// Returns null rather than a task for an unknown name. Database errors are written to
		/// output; other exceptions are dropped.
		/// </summary>
		public Task UpdateMetricData(string name)
		{
			if (!metrics.TryGetValue(name, out var metric))
			{
				return null;
			}
			return Task.Factory.StartNew(delegate
			{
				try
				{
					using (IDbConnectionExtension connection = OpenConnection())
					{
						UpdateMetric(connection, metric);
					}
				}
				catch (DbException ex)
				{
					ServiceManager.Output.OutputString("General", ex.Message, false);
				}
				catch (Exception)
				{
				}
			});
		}

		private void SaveMetric(FileStream stream, MetricDescriptor metric)
		{
			XmlSerializer xmlSerializer = new XmlSerializer(typeof(MetricDataDescriptorSerializable));
			xmlSerializer.Serialize(stream, new MetricDataDescriptorSerializable(metric));
		}

		/// <summary>
		/// Writes each metric to MetricId plus ".xml", replacing any existing file of that name.
		/// </summary>
		public void SaveMetrics(string folder)
		{
			foreach (KeyValuePair<string, MetricDescriptor> item in metrics)
			{
				using (FileStream stream = File.Open(Path.Combine(folder, item.Value.MetricId + ".xml"), FileMode.Create, FileAccess.Write))
				{
					SaveMetric(stream, item.Value);
				}
			}
		}
	}


	/// <summary>
	/// Fills a fresh list and swaps it in only in AfterLoad, so GetData returns the previous
	/// complete list during a load.
	/// </summary>
	internal class ListMetricDataStorage : MetricDataStorage
	{
		private List<IDataRecord> records;

		private List<IDataRecord> loadingRecords;

		protected override void Add(IDataRecord record)
		{
			loadingRecords.Add(record);
		}

		protected override void AfterLoad()
		{
			records = loadingRecords;
		}

		protected override void BeforeLoad()
		{
			loadingRecords = new List<IDataRecord>();
			base.BeforeLoad();
		}

		public override IEnumerable<IDataRecord> GetData()
		{
			return records;
		}
	}


	internal class KeyedMetricDataAdapter : IMetricDataAdapter, IXmlSerializable
	{
		private IDataRecord lastRecord;

		private IDataReader lastReader;

		private int keyColumn;

		private string name;

		public int KeyColumn
		{
			get
			{
				return keyColumn;
			}
			set
			{
				keyColumn = value;
			}
		}

		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		private void ReadElement(XmlReader reader)
		{
			if (reader.NodeType == XmlNodeType.Element && reader.Name == "KeyColumn")
			{
				KeyColumn = reader.ReadElementContentAsInt();
			}
		}

		/// <summary>
		/// Returns the reader on its current row when that row's key differs from the previous
		/// row's. It returns null both for a repeated key and at the end, so keys 1,1,2 give
		/// reader, null, reader, then null. A different reader object resets the comparison.
		/// </summary>
		public IDataRecord GetNextRecord(IDataReader reader)
		{
			if (reader != lastReader)
			{
				lastRecord = null;
				lastReader = reader;
			}
			if (!reader.Read())
			{
				return null;
			}
			IDataReader result = ((lastRecord == null || !lastRecord.GetValue(KeyColumn).Equals(reader.GetValue(KeyColumn))) ? reader : null);
			// Kept so the next row's key is compared against this one.
			lastRecord = new MetricDataRecord(null, reader);
			return result;
		}

		public System.Xml.Schema.XmlSchema GetSchema()
		{
			return null;
		}

		public void ReadXml(XmlReader reader)
		{
			MetricDataSerializableProperty<IMetricDataAdapter>.ReadElement(reader, ReadElement);
		}

		public void WriteXml(XmlWriter writer)
		{
			writer.WriteElementString("KeyColumn", KeyColumn.ToString());
		}
	}

	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
	[ExcludeFromCodeCoverage]
	internal sealed class CodeMarkerAttribute : Attribute
	{
		public bool FirstFlag;

		public bool SecondFlag;
	}
}
