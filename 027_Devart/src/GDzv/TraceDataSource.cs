/*
 * Serves trace events to a grid in virtual mode: the list items are only row indexes, and cell
 * values are produced on demand. A DataTable holds just the column schema and formatted captions.
 * Property descriptors built from it read cells through one shared TraceRowFetcher, which calls
 * GetRow. GetRow reads a record from the EventFileCache, parses its event XML and maps data
 * fields, actions and derived values into a dictionary ordered like the table columns.
 * SetConnection creates the storage and reads the server version, so it must run before rows are
 * added or read.
 */
namespace GDzv
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using Devart.SytaTor;
    using Devart.SytaTor.SqlServer.Trace;
    using System.Data;

    /// <summary>
    ///     Represents a source for grid control, provides a virtual data mode,
    ///     i.e. works with data only in the current view, significantly reducing memory usage.
    /// </summary>
    internal class TraceDataSource : IList, ITypedList, IDisposable
    {
        /// <summary>
        /// Stays null until SetConnection and is replaced by each later call. Count returns 0 while
        /// it is null. The other members that use it need SetConnection to have run.
        /// </summary>
        private EventFileCache storage;
        /// <summary>
        /// Used only for its column schema; no rows are stored in it.
        /// </summary>
        private DataTable table;
        private PropertyDescriptorCollection properties;
        private CaptionFormatter captionFormatter;

        private DateTimeConverter dateTimeConverter;

        /// <summary>
        /// True when the server version number is strictly between 10000000 and 11000000. When
        /// true, a sql_text action may serve as the text source.
        /// </summary>
        private bool isSqlServer2008;

        /// <summary>
        /// Session event definitions that CreateEventFields searches for field descriptions.
        /// </summary>
        private IEnumerable<SessionEvent> eventDefinitions;

        /// <summary>
        /// Initializes a new instance of the <see cref="TraceDataSource"/> class.
        /// </summary>
        /// <param name="columns">Column names and types</param>
        /// <param name="events">Event list.</param>
        public TraceDataSource(IDictionary<string, Type> columns, IEnumerable<SessionEvent> events)
        {
            // Order matters: InitializeColumns needs captionFormatter for the captions, and
            // CreatePropertyDescriptors needs the table that InitializeColumns builds.
            captionFormatter = new CaptionFormatter();
            InitializeColumns(columns);
            eventDefinitions = events;
            properties = CreatePropertyDescriptors();
            dateTimeConverter = new DateTimeConverter();
        }

        /// <summary>
        ///     The collection of columns.
        /// </summary>
        public DataColumnCollection Columns
        {
            get
            {
                return table.Columns;
            }
        }

        /// <summary>
        ///     Gets a value indicating whether the current connection trace supports actions column.
        /// </summary>
        public bool GetActionsSupported()
        {
            // Both this method and SetActionsSupported forward to storage, so they need
            // SetConnection first.
            return storage.GetActionsSupported();
        }

        /// <summary>
        ///     Sets whether the current connection trace should support actions column.
        /// </summary>
        /// <param name="support">true if the trace should support actions column; otherwise, false.</param>
        public void SetActionsSupported(bool support)
        {
            storage.SetActionsSupported(support);
        }

        /// <summary>
        ///     Sets a <see cref="IDataConnectionSupport" /> object for which this data source should save trace result.
        /// </summary>
        /// <param name="connection">The connection.</param>
        /// <param name="fileName">Absolute path to a local file used to save trace result.</param>
        public void SetConnection(IDataConnectionSupport connection, string fileName)
        {
            // Any earlier storage is disposed before a new file cache is opened for fileName.
            if (storage != null)
            {
                storage.Dispose();
                storage = null;
            }
            storage = new EventFileCache(fileName);
            // The connection is opened if needed because the server version is read from it below.
            if (!connection.IsOpen)
            {
                connection.Open();
            }
            isSqlServer2008 = connection.ServerInformation.ServerVersionNumber > 10000000 &&
                                connection.ServerInformation.ServerVersionNumber < 11000000;
        }

        /// <summary>
        ///     Sets whether the trace file is still being written; a file no longer in write mode
        ///     (e.g. one saved with its document) is kept when the data source is disposed.
        /// </summary>
        public void SetWriteMode(bool value)
        {
            storage.WriteMode = value;
        }

        /// <summary>
        ///     Gets the trace identifier.
        /// </summary>
        public Guid GetTraceId()
        {
            return storage.Id;
        }

        /// <summary>
        ///     The heart and soul of the virtual mode.
        ///     This method returns the row with the given index from storage.
        /// </summary>
        /// <param name="index">The index.</param>
        public TraceRow GetRow(int index)
        {
            // A record with null or empty XML gives a row whose cells all read null, without a #
            // value.
            TraceRecord eventRow = storage.Read(index);
            if (string.IsNullOrEmpty(eventRow.GetXmlData()))
            {
                return new TraceRow(index, null);
            }
            // Every column is entered first, in table order, so TraceRow.GetValue can find a value
            // by the column's position. Later writes under a column name only change that entry.
            Dictionary<string, object> values = new Dictionary<string, object>(Columns.Count);
            for (int i = 0; i < Columns.Count; i++)
            {
                values.Add(Columns[i].ColumnName, null);
            }
            // A trace mark carries plain text, shown in the Name column, instead of event XML.
            if (eventRow.IsTraceMark())
            {
                values["Name"] = eventRow.GetXmlData();
            }
            else
            {
                XEventInstance evnt = XEventInstance.Parse(eventRow.GetXmlData(), true);
                FillValues(evnt, values);

                EventFieldSet fieldsColumn = CreateEventFields(evnt);
                values["ProfilerEventsFields"] = fieldsColumn;

                // The text key may name an event field or, on the 2008 path, a global field. For a
                // global key, GetEventFieldValue returns null, and the global lookup then finds
                // the value. Each '\n' becomes a space so the text fits one grid line.
                if (!string.IsNullOrEmpty(fieldsColumn.GetTextFieldKey()))
                {
                    string data = (string)fieldsColumn.GetEventFieldValue(fieldsColumn.GetTextFieldKey());
                    if (string.IsNullOrEmpty(data) && isSqlServer2008)
                    {
                        data = (string)fieldsColumn.GetGlobalFieldValue(fieldsColumn.GetTextFieldKey());
                    }
                    values["TextData"] = string.IsNullOrEmpty(data) ? null : data.Replace('\n', ' ');
                }
            }
            // The # column is one-based, so row index 0 shows 1.
            values["#"] = index + 1;

            return new TraceRow(index, values);
        }

        /// <summary>Initializes internal data structures with the given columns and types.</summary>
        // Note: do not call any virtual methods from this method, including properties!
        private void InitializeColumns(IDictionary<string, Type> values)
        {
            // ProfilerEventsFields is added first, so it is column 0 and holds the EventFieldSet.
            // A key equal to an existing column name makes Columns.Add throw.
            table = new DataTable();
            table.Columns.Add("ProfilerEventsFields", typeof(object));
            foreach (KeyValuePair<string, Type> pair in values)
            {
                DataColumn column = new DataColumn(pair.Key, pair.Value);
                column.Caption = captionFormatter.Format(pair.Key);
                table.Columns.Add(column);
            }
        }

        private PropertyDescriptorCollection CreatePropertyDescriptors()
        {
            List<TraceColumnDescriptor> descriptors = new List<TraceColumnDescriptor>();
            // One fetcher is shared by all descriptors, so its single-row cache serves every cell
            // of the row being drawn.
            TraceRowFetcher fetcher = new TraceRowFetcher(this);
            for (int i = 0; i < table.Columns.Count; i++)
            {
                DataColumn column = table.Columns[i];
                descriptors.Add(new TraceColumnDescriptor(fetcher, i, column.ColumnName, column.Caption, column.DataType));
            }
            // Yep - no cast required, .NET will take care of that.
            PropertyDescriptor[] descs = descriptors.ToArray();
            return new PropertyDescriptorCollection(descs);
        }

        private void FillValues(XEventInstance evnt, Dictionary<string, object> values)
        {
            // Name goes through the caption formatter and Timestamp through the date converter.
            // Any other column takes the action of that name, or else the data field of that name.
            // Columns with no match stay null.
            foreach (DataColumn column in table.Columns)
            {
                XEventActionItem gColumn;
                switch (column.ColumnName)
                {
                    case "Name":
                        values["Name"] = captionFormatter.Format(evnt.Name);
                        break;
                    case "Timestamp":
                        values["Timestamp"] = dateTimeConverter.ConvertFromString(evnt.Timestamp);
                        break;
                    default:
                        gColumn = evnt.Actions.FirstOrDefault(g => g.Name == column.ColumnName);
                        if (gColumn != null)
                        {
                            // Text is preferred over Value. The sql_text, statement and batch_text
                            // columns keep the raw string with '\n' replaced by spaces. Any other
                            // value is parsed by the type converter of the column's DataType, so a
                            // value it cannot convert throws out of GetRow.
                            if (gColumn.Text != null)
                            {
                                values[gColumn.Name] = gColumn.Text;
                            }
                            else if (gColumn.Value != null && string.Compare(column.ColumnName, "sql_text") == 0)
                            {
                                values[gColumn.Name] = gColumn.Value.Replace('\n', ' ');
                            }
                            else
                            {
                                Type gColumnType = Columns[gColumn.Name].DataType;
                                values[gColumn.Name] = TypeDescriptor.GetConverter(gColumnType).ConvertFrom(gColumn.Value);
                            }
                        }
                        else
                        {
                            XEventDataItem eventField = evnt.Data.FirstOrDefault(g => g.Name == column.ColumnName);

                            if (eventField != null)
                            {
                                if (eventField.Text != null)
                                {
                                    values[eventField.Name] = eventField.Text;
                                }
                                else
                                {
                                    if (eventField.Value != null &&
                                        (string.Compare(column.ColumnName, "statement") == 0 ||
                                         string.Compare(column.ColumnName, "batch_text") == 0)
                                        )
                                    {
                                        values[eventField.Name] = eventField.Value.Replace('\n', ' ');
                                    }
                                    else
                                    {
                                        Type eColumnType = Columns[eventField.Name].DataType;
                                        values[eventField.Name] = TypeDescriptor.GetConverter(eColumnType)
                                            .ConvertFrom(eventField.Value);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }

        private EventFieldSet CreateEventFields(XEventInstance evnt)
        {
            EventColumn[] columns = null;
            // Uses the first definition with the same event name and package name. When the event
            // carries an Id, it must also parse as a Guid equal to the package Id. With no match,
            // every description stays null.
            foreach (SessionEvent ev in eventDefinitions)
            {
                if (evnt.Id == null)
                {
                    if (!string.Equals(evnt.Package, ev.Package.Name, StringComparison.Ordinal) ||
                        !string.Equals(evnt.Name, ev.Name, StringComparison.Ordinal)) continue;
                    columns = ev.Columns;
                    break;
                }
                if (!Guid.TryParse(evnt.Id, out var g) || g != ev.Package.Id ||
                    !string.Equals(evnt.Package, ev.Package.Name, StringComparison.Ordinal) ||
                    !string.Equals(evnt.Name, ev.Name, StringComparison.Ordinal)) continue;
                columns = ev.Columns;
                break;
            }
            if (columns == null)
            {
                columns = new EventColumn[0];
            }
            EventFieldSet fieldsColumn = new EventFieldSet(evnt.Name);
            // Each data item becomes an event field keyed EventFieldsColumn_ plus its name. The
            // first statement or batch_text item becomes the text field. A duplicate name would
            // make AddEventField throw.
            foreach (XEventDataItem evntField in evnt.Data)
            {
                EventColumn evntColumn = columns.FirstOrDefault(c => c.Name.Equals(evntField.Name, StringComparison.Ordinal));
                string description = null;
                if (evntColumn != null)
                {
                    description = evntColumn.Description;
                }
                fieldsColumn.AddEventField("EventFieldsColumn_" + evntField.Name, captionFormatter.Format(evntField.Name), 
                    evntField.Value, description);

                if (string.IsNullOrEmpty(fieldsColumn.GetTextFieldKey()) &&
                    (string.Compare(evntField.Name, "statement") == 0 ||
                     string.Compare(evntField.Name, "batch_text") == 0))
                {

                    fieldsColumn.SetTextFieldKey("EventFieldsColumn_" + evntField.Name);
                }
            }
            // Actions from package0 are left out. On the 2008 path, a sql_text action becomes the
            // text field only if no data item already did, because data items are processed first.
            foreach (XEventActionItem column in evnt.Actions)
            {
                if (column.Package != "package0")
                {
                    fieldsColumn.AddGlobalField("GlobalFieldsColumn_" + column.Name, captionFormatter.Format(column.Name),
                        column.Value);

                    if (isSqlServer2008 && string.IsNullOrEmpty(fieldsColumn.GetTextFieldKey()) &&
                        string.Compare(column.Name, "sql_text") == 0)
                    {

                        fieldsColumn.SetTextFieldKey("GlobalFieldsColumn_" + column.Name);
                    }
                }
            }
            return fieldsColumn;
        }

        #region ITypedList methods
        /// <summary>
        /// Returns the same collection whatever listAccessors holds; no nested lists are offered.
        /// </summary>
        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return properties;
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return string.Empty;
        }
        #endregion

        #region IList methods
        public object this[int index]
        {
            get
            {
                // Each item is its own index, which TraceColumnDescriptor.GetValue casts back to
                // find the row. Setting an item is ignored.
                return index;
            }
            set
            {
            }
        }

        /// <summary>Returns the number of trace events.</summary>
        public int Count
        {
            get
            {
                // Zero before SetConnection, so a grid bound early shows no rows.
                if (storage == null)
                    return 0;
                int count = storage.GetCount();
                return count > int.MaxValue ? int.MaxValue : count;
            }
        }

        public bool IsSynchronized
        {
            get
            {
                return true;
            }
        }

        public object SyncRoot
        {
            get
            {
                return true;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return true;
            }
        }

        public bool IsFixedSize
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Enumerates the items as the indexer gives them: the row indexes.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            // Count is read on each step, so records added during enumeration are included.
            for (int index = 0; index < Count; index++)
            {
                yield return index;
            }
        }

        public void CopyTo(Array array, int index)
        {
        }

        public int Add(object value)
        {
            // Records go straight to storage. The as cast passes any value that is not a
            // TraceRecord on as null.
            storage.Add(value as TraceRecord);
            return 1;
        }

        public void Clear()
        {
            storage.Skip();
        }

        public bool Contains(object value)
        {
            // Searching and positional edits throw NotSupportedException; rows enter only through
            // Add.
            throw new NotSupportedException();
        }

        public int IndexOf(object value)
        {
            throw new NotSupportedException();
        }

        public void Insert(int index, object value)
        {
            throw new NotSupportedException();
        }

        public void Remove(object value)
        {
            throw new NotSupportedException();
        }

        public void RemoveAt(int index)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region IDisposable methods
        public void Dispose()
        {
            // Disposes the schema table and the storage and nulls them, so a second call does
            // nothing.
            if (table != null)
            {
                table.Dispose();
                table = null;
            }
            if (storage != null)
            {
                storage.Dispose();
                storage = null;
            }
        }
        #endregion
    }
}
