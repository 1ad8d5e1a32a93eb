/*
 * Holds one comparison in a trace filter, made of a source declaration, a comparator and a value,
 * and turns it into text. The three parts are set once by a constructor and then only read through
 * the properties. To render, ToString creates a builder and passes it to the explicit interface
 * method, which hands the comparator the source and value to append.
 */
using GDzv;
namespace Devart.SytaTor.SqlServer.Trace.Filter
{
    internal class ComparisonPredicateDeclaration : Devart.SytaTor.SqlServer.Trace.Filter.IPredicateDeclaration
    {
        private Devart.SytaTor.SqlServer.Trace.Filter.IPredicateDeclaration source;
        private PredicateComparator comparator;
        private PredicateValue value;

        /// <summary>
        /// Overloads for EventColumn and PredicateSource cast their argument to the interface and
        /// forward to the general constructor, so every path stores the same three fields.
        /// </summary>
        internal ComparisonPredicateDeclaration(EventColumn source, PredicateComparator comparator, PredicateValue value)
          : this((Devart.SytaTor.SqlServer.Trace.Filter.IPredicateDeclaration) source, comparator, value)
        {
        }

        internal ComparisonPredicateDeclaration(PredicateSource source, PredicateComparator comparator, PredicateValue value)
          : this((Devart.SytaTor.SqlServer.Trace.Filter.IPredicateDeclaration) source, comparator, value)
        {
        }

        internal ComparisonPredicateDeclaration(
          Devart.SytaTor.SqlServer.Trace.Filter.IPredicateDeclaration source,
          PredicateComparator comparator,
          PredicateValue value)
        {
            this.source = source;
            this.comparator = comparator;
            this.value = value;
        }

        public Devart.SytaTor.SqlServer.Trace.Filter.IPredicateDeclaration Source
        {
            get
            {
                return this.source;
            }
        }

        public PredicateComparator Comparator
        {
            get
            {
                return this.comparator;
            }
        }

        public PredicateValue Value
        {
            get
            {
                return this.value;
            }
        }

        /// <summary>
        /// The explicit interface method can only be called through the interface, hence the cast;
        /// a fresh builder means the text is rebuilt on each call.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            ((Devart.SytaTor.SqlServer.Trace.Filter.IPredicateDeclaration) this).ToString(builder);
            return builder.ToString();
        }

        void Devart.SytaTor.SqlServer.Trace.Filter.IPredicateDeclaration.ToString(System.Text.StringBuilder builder)
        {
            // The comparator, not this class, decides the layout, appending source and value in
            // its own form.
            this.comparator.AppendTo(builder, this.source, this.value);
        }
    }
}
