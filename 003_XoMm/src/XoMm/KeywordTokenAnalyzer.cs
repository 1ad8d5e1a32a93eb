/*
 * Hands TableHintAnalyzerBase a fixed set of fifteen token types through the constructor; all
 * checking is done by the base with that set.
 */
using Antlr4.Runtime;
using System.Collections.Generic;
using Devart.SytaTor.CodeAnalysis.SqlServer;

namespace XoMm
{
    internal class KeywordTokenAnalyzer : TableHintAnalyzerBase
    {
        public KeywordTokenAnalyzer(Devart.Shell.IIocContainer c) : base(c, TokenTypes) { }

        /// <summary>
        /// Built once and shared by every instance.
        /// </summary>
        static readonly HashSet<int> TokenTypes = new HashSet<int>
        {
            935,
            1238,
            1308,
            1420,
            1421,
            1423,
            1425,
            1456,
            1512,
            1574,
            1635,
            1739,
            1740,
            1833,
            1895
        };
    }
}
