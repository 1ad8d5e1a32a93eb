/*
 * Maps short object type codes to full type names and back. A static constructor fills a
 * multi-valued full-to-short map and a one-to-one short-to-full map from one table, so both agree
 * with it. Two codes share "TableValuedFunction", so a full name can yield several codes, while
 * each code resolves to exactly one name. Unknown input throws: an unknown full name in
 * GetShortTypeNames raises a general Exception, and an unknown code in GetFullTypeName raises
 * KeyNotFoundException.
 */
namespace BdSc
{
    #region Using Directives

    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Wintellect.PowerCollections;

    #endregion

    // The ObjectTypeLiterals class provides the 2-way mapping of full names of types
    // to their short names.
    internal static class ObjectTypeLiterals
    {
        /// <summary>
        /// Source table for both maps; short codes must stay unique here or ToDictionary in the
        /// static constructor throws.
        /// </summary>
        private static List<Tuple<string, string>> typeMappings =
            new List<Tuple<string, string>>
                {
                    new Tuple<string, string>("P", "Procedure"),
                    new Tuple<string, string>("FN", "ScalarFunction"),
                    new Tuple<string, string>("TF", "TableValuedFunction"),
                    new Tuple<string, string>("IF", "TableValuedFunction"),
                    new Tuple<string, string>("TR", "Trigger"),
                    new Tuple<string, string>("V", "View"),
                    new Tuple<string, string>("SN", "Synonym"),
                };

        private static MultiDictionary<string, string>
            shortNamesByFullName = new MultiDictionary<string, string>(true);

        private static
            Dictionary<string, string> fullNamesByShortName;

        static ObjectTypeLiterals()
        {
            foreach (Tuple<string, string> collection in typeMappings)
            {
                shortNamesByFullName.Add(collection.Item2, collection.Item1);
            }

            fullNamesByShortName = typeMappings.ToDictionary(
                x => x.Item1,
                x => x.Item2);
        }

        public static IEnumerable<string> GetFullTypeNames()
        {
            // Distinct collapses the repeated TableValuedFunction, so six names come back from
            // seven rows.
            return (from t in typeMappings select t.Item2).Distinct();
        }

        /// <summary>
        /// Codes are appended per input name in input order, so Procedure and TableValuedFunction
        /// give P followed by TF and IF; a repeated input name repeats its codes.
        /// </summary>
        public static IEnumerable<string> GetShortTypeNames(IList<string> sources)
        {
            List<string> result = new List<string>();
            foreach (string source in sources)
            {
                foreach (string shortName in GetShortNames(source))
                {
                    result.Add(shortName);
                }
            }
            return result;
        }

        public static string GetFullTypeName(string shortName)
        {
            // Throws KeyNotFoundException for an unregistered code.
            return fullNamesByShortName[shortName];
        }

        private static ICollection<string>
            GetShortNames(string source)
        {
            if (shortNamesByFullName.ContainsKey(source))
            {
                return shortNamesByFullName[source];
            }
            throw new Exception(string.Format(
                    "Invalid source type. " +
                    "Please use only the registered types in the class {0}",
                    typeof(ObjectTypeLiterals).FullName
                    ));
        }
    }
}
