namespace GDzv
{
    using Devart.SytaTor.SqlServer.Trace.Filter;
    using System;
    using System.Text;

    internal class PredicateBooleanOperator : IPredicateDeclaration
    {
        /// <summary>
        /// internal boolean operator.
        /// </summary>
        private PredicateOperatorName operatorName;
        /// <summary>
        /// Initializes a new instance of a <see cref="PredicateBooleanOperator"/> class.
        /// </summary>
        /// <param name="op">An enumerator value that defines the name of a boolean operator.</param>
        /// <exception cref="ArgumentException"></exception>
        internal PredicateBooleanOperator(PredicateOperatorName op)
        {
            // Only declared enum values are accepted, so a cast integer that is not defined throws
            // here instead of later in ToString.
            if (!Enum.IsDefined(typeof(PredicateOperatorName), op))
            {
                throw new ArgumentException("The predicate is not defined in enumerator.");
            }

            this.operatorName = op;
        }

        /// <summary>
        /// Converts the specified value to a <see cref="PredicateBooleanOperator"/> object.
        /// </summary>
        /// <param name="op">An enumerator value that defines the name of a boolean operator.</param>
        public static explicit operator PredicateBooleanOperator(PredicateOperatorName op)
        {
            return new PredicateBooleanOperator(op);
        }

        /// <summary>
        /// Converts the specified <see cref="PredicateBooleanOperator"/> object to a value of the <see cref="PredicateOperatorName"/> enumerator.
        /// </summary>
        /// <param name="op">A <see cref="PredicateBooleanOperator"/> object.</param>
        public static explicit operator PredicateOperatorName(PredicateBooleanOperator op)
        {
            if (op == null)
            {
                throw new ArgumentNullException(nameof(op));
            }

            return op.operatorName;
        }

        /// <summary>
        /// Indicates whether these objects are equal.
        /// </summary>
        /// <param name="left">A <see cref="PredicateBooleanOperator"/> object.</param>
        /// <param name="right">An enumerator value that defines the name of a boolean operator.</param>
        public static bool operator ==(PredicateBooleanOperator left, PredicateOperatorName right)
        {
            // A null operator never equals any enum value and is always unequal to one.
            if (ReferenceEquals(left, null))
            {
                return false;
            }

            return left.operatorName == right;
        }

        /// <summary>
        /// Indicates whether these objects are unequal.
        /// </summary>
        /// <param name="left">A <see cref="PredicateBooleanOperator"/> object.</param>
        /// <param name="right">An enumerator value that defines the name of a boolean operator.</param>
        public static bool operator !=(PredicateBooleanOperator left, PredicateOperatorName right)
        {
            if (ReferenceEquals(left, null))
            {
                return true;
            }

            return left.operatorName != right;
        }

        /// <summary>
        /// Indicates whether this object and the specified <see cref="System.Object"/> object are equal.
        /// </summary>
        /// <param name="obj">An <see cref="System.Object"/> object.</param>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            var op = obj as PredicateBooleanOperator;
            if (ReferenceEquals(op, null))
            {
                return false;
            }

            return op.operatorName == this.operatorName;
        }

        /// <summary>
        /// Serves as a hash function for this object.
        /// </summary>
        public override int GetHashCode()
        {
            return this.operatorName.GetHashCode();
        }

        /// <summary>
        /// Creates a <see cref="System.String"/> object that represents this object.
        /// </summary>
        public override string ToString()
        {
            var b = new StringBuilder();
            (this as IPredicateDeclaration).ToString(b);
            return b.ToString();
        }

        /// <summary>
        /// Appends the specified string or string equivalent of the internal value to the end of this instance.
        /// </summary>
        /// <param name="buffer">A string builder.</param>
        void IPredicateDeclaration.ToString(StringBuilder buffer)
        {
            switch (this.operatorName)
            {
                case PredicateOperatorName.Not:
                    buffer.Append("NOT");
                    break;
                case PredicateOperatorName.And:
                    buffer.Append("AND");
                    break;
                case PredicateOperatorName.AndNot:
                    buffer.Append("AND NOT");
                    break;
                case PredicateOperatorName.Or:
                    buffer.Append("OR");
                    break;
                case PredicateOperatorName.OrNot:
                    buffer.Append("OR NOT");
                    break;

                // An operator name with no case here throws instead of writing an empty string.
                default:
                    throw new InvalidOperationException("Unknown the name of predicate operator.");
            }
        }
    }
}
