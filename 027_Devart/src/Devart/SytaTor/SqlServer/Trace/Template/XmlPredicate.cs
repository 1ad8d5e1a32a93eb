using GDzv;
using System;
using System.Text;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents a predicate which is used in profiler session event filter.
    /// </summary>
    [Serializable]
    public class XmlPredicate : XmlBase
    {
        /// <summary>
        /// Gets the source for a predicate.
        /// </summary>
        [XmlElement("source", typeof(XmlPredicateSource))]
        [XmlElement("column", typeof(XmlEventColumn))]
        public XmlBase Source { get; set; }

        /// <summary>
        /// Gets the comparator for a predicate.
        /// </summary>
        [XmlElement("comparator")]
        public XmlPredicateComparator Comparator { get; set; }
        /// <summary>
        /// Gets the pattern for a predicate.
        /// </summary>
        [XmlElement("value", IsNullable = false)]
        public string Pattern { get; set; }

        /// <summary>
        /// Returns the string representation of the predicate.
        /// </summary>        
        /// <returns>
        /// The source, the comparator and the pattern separated by spaces.
        /// </returns>
        public override string ToString()
        {
            // Missing parts are shown as bracketed placeholders so the text always has three parts
            // separated by spaces.
            StringBuilder sb = new StringBuilder();
            if (this.Source == null)
            {
                sb.Append("[source]");
            }
            else
            {
                // This is either a source name such as "sqlserver.database_id" or a column as
                // "'guid'.name".
                sb.Append(this.Source.ToString());
            }
            sb.Append(' ');
            if (this.Comparator == null)
            {
                sb.Append("[comparator]");
            }
            else
            {
                sb.Append(this.Comparator.ToString());
            }
            sb.Append(' ');
            // An empty pattern is also shown as the placeholder, so a filter on the empty string
            // cannot be told apart from one with no value.
            if (String.IsNullOrEmpty(this.Pattern))
            {
                sb.Append("[value]");
            }
            else
            {
                sb.Append(this.Pattern);
            }
            return sb.ToString();
        }
    }
}
