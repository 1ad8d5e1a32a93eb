using GDzv;
using System;
using System.Xml.Serialization;

namespace Devart.SytaTor.SqlServer.Trace.Template
{
    /// <summary>
    /// Represents an operator which is used to combine other predicates.
    /// </summary>
    [Serializable]
    public class XmlPredicateOperator : XmlBase
    {
        /// <summary>
        /// Gets the operator name. 
        /// </summary>
        [XmlAttribute("value")]
        public string Name { get; set; }

        /// <summary>
        /// Returns string representation of the current predicate that is <see cref="Name"/>.
        /// </summary>
        /// <returns>
        /// The operator name.
        /// </returns>
        public override string ToString()
        {
            // Returns null when no value attribute was read.
            return this.Name;
        }
    }
}
