/*
 * Two small holders used by TraceDataSource. TraceRecord is what gets stored: either event XML or,
 * for a trace mark, plain text that GetRow puts in the Name column. TraceRow is one row as the
 * grid reads it, made of its index and its column values, which are looked up by position.
 */
namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    ///     Row of event information. Could contain an event, or just trace begin/end information.
    /// </summary>
    internal class TraceRecord
    {
        // internal trace property storage

        private bool isTraceMark;

        private string xmlData;

        public TraceRecord(string xmlData, bool traceMark = false)
        {
            SetIsTraceMark(traceMark);
            SetXmlData(xmlData);
        }

        #region Internal trace properties

        public bool IsTraceMark()
        {
            return isTraceMark;
        }

        private void SetIsTraceMark(bool value)
        {
            isTraceMark = value;
        }

        public string GetXmlData()
        {
            return xmlData;
        }

        public void SetXmlData(string value)
        {
            xmlData = value;
        }
        #endregion
    }

    /// <summary>
    ///     Trace info grid inforamtion.
    /// </summary>
    internal class TraceRow
    {
        private readonly Dictionary<string, object> values;

        private int index;

        /// <summary>
        /// A null values dictionary marks a row without event data, and every cell then reads null.
        /// </summary>
        public TraceRow(int index, Dictionary<string, object> values)
        {
            SetIndex(index);
            this.values = values;
        }

        public int GetIndex()
        {
            return index;
        }

        private void SetIndex(int value)
        {
            index = value;
        }

        public object GetValue(int i)
        {
            if (values == null)
                return null;

            // Looks up by position among the dictionary's values, which GetRow adds in table
            // column order. An index past the end throws.
            return values.Values.ElementAt(i);
        }
    }
}
