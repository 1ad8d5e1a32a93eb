/*
 * Holds one filter criterion made of a source declaration, a comparator and a value, and renders
 * it as text by handing all three to the comparator, which writes into a StringBuilder.
 */
using System.Text;
using Devart.SytaTor.SqlServer.Trace.Filter;

namespace fNzH
{
    // Represents a single criterion
    class PredicateCriterion : IPredicateDeclaration
    {
        IPredicateDeclaration source;
        PredicateComparator comparator;
        PredicateValue value;

        /// <summary>
        /// Both typed overloads cast their source to IPredicateDeclaration and pass it on to the
        /// general constructor.
        /// </summary>
        internal PredicateCriterion(EventColumn source, PredicateComparator comparator, PredicateValue value) : this((IPredicateDeclaration)source, comparator, value) { }
        internal PredicateCriterion(PredicateSource source, PredicateComparator comparator, PredicateValue value) : this((IPredicateDeclaration)source, comparator, value) { }

        /// <summary>
        /// Stores its arguments as given, with no null checks.
        /// </summary>
        internal PredicateCriterion(IPredicateDeclaration source, PredicateComparator comparator, PredicateValue value)
        {
            this.source = source;
            this.comparator = comparator;
            this.value = value;
        }

        public IPredicateDeclaration Source
        {
            get { return source; }
        }

        public PredicateComparator Comparator
        {
            get { return comparator; }
        }

        public PredicateValue Value
        {
            get { return value; }
        }

        public override string ToString()
        {
            // Goes through the explicit interface member, so standalone and nested rendering
            // produce the same text.
            StringBuilder builder = new StringBuilder();
            ((IPredicateDeclaration)this).ToString(builder);
            return builder.ToString();
        }

        void IPredicateDeclaration.ToString(StringBuilder builder)
        {
            // The comparator decides how source and value are laid out; this class adds no text of
            // its own.
            comparator.AppendTo(builder, source, value);
        }
    }
}
