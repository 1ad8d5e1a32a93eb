/*
 * Turns an identifier, such as an extended event or column name, into a display caption. Format
 * splits the input on underscores. While each finished word is still the builder's tail, it is
 * rewritten in listed acronym casing or expanded from the abbreviation table. Format then
 * capitalizes each word and splits camel case inside it. All edits happen in place on one
 * StringBuilder, so the helpers take a start index and length into it, and several of them change
 * its length, which callers track. For example, "exec_count" becomes "Execution Count" and
 * "ObjectName_id" becomes "Object Name ID".
 */
namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
    using System;
    using System.Linq;
    using System.Text;
    using System.Collections.Generic;

    internal class CaptionFormatter
    {
        /// <summary>
        /// Spellings that matching words are rewritten to. TryGetAcronym uppercases the word's
        /// lower-case letters before comparing, while IsAcronym needs an exact match. Both scan the
        /// list linearly and take the first entry that matches.
        /// </summary>
        private string[] acronyms = new string[]
        {
            // Acronyms
            "SP",
            "AG",
            "QN",
            "DB",
            "IO",
            "GC",
            "ID",
            "NT",
            "XTP",
            "DTC",
            "EOR",
            "CRT",
            "MAX",
            "CPU",
            "LSN",
            "XML",
            "LAN",
            "UCS",
            "SQL",
            "EOF",
            "EKM",
            "RPC",
            "XRF",
            "DDL",
            "CDC",
            "CLR",
            "PMO",
            "UAL",
            "TDS",
            "XSD",
            "API",
            "LDM",
            "LOB",
            "VLF",
            "PID",
            "SID",
            "MIN",
            "XFCB",
            "IOCP",
            "WSFC",
            "HADR",
            "HoBt",
            "ODBC",
            "DBCC",
            "BLOB",
            "TSQL",
            "NUMA",
            "ANSI",
            "OleDB",
            "XQuery",
            "CQSCAN",
            "HRESULT"
        };

        /// <summary>
        /// Short forms mapped to their spelled-out text. The lookup is whole-word and
        /// case-sensitive, so "tran" is expanded but "Tran" is not. ExpandAbbreviation capitalizes
        /// each part of a multi-word expansion.
        /// </summary>
        private Dictionary<string, string> abbreviations = new Dictionary<string, string>
        {
            {"tran", "transaction"},
            {"msg", "message"},
            {"exec", "execution"},
            {"mem", "memory"},
            {"cmd", "command"},
            {"rm", "resource manager"},
            {"stats", "statistics"},
            {"recv", "received"},
            {"proc", "procedure"},
            {"ioaff", "io affinity"},
            {"ar", "availability replica"},
            {"dyn", "dynamically"},
            {"logrec", "log record"},
            {"perf", "performance"},
            {"oiblob", "online index build lob"},
            {"vlfheader", "vlf header"},
            {"ondisk", "on disk"},
            {"syncio", "sync io"},
            {"nso", "namespace owner"},
            {"readahead", "read-ahead"},
            {"deliverysm", "delivery state machine"},
            {"acksm", "ack state machine"},
            {"matgen", "MAT generation"},
            {"moverename", "move or rename"},
            {"fastloadcontext", "fast load context"},
            {"refcounter", "reference counter"},
            {"logintoken", "login token"},
            {"uint64", "UInt 64"},
            {"int64", "Int 64"}
        };

        /// <summary>
        /// Returns an empty string for null or empty input. In the first pass, oldWordLength is the
        /// start of the current word in the builder, not in the input, because an expansion changes
        /// the builder's length.
        /// </summary>
        public string Format(string remakeWord)
        {
            if (remakeWord == null || remakeWord.Length == 0)
            {
                return string.Empty;
            }
            StringBuilder builder = new StringBuilder();
            int oldWordLength = 0;
            for (int i = 0; i < remakeWord.Length; i++)
            {
                if (remakeWord[i].Equals('_'))
                {
                    // The word that just ended is still the builder's tail, so it can be expanded
                    // before the space is written.
                    ReplaceTail(builder, oldWordLength);
                    builder.Append(' ');
                    oldWordLength = builder.Length;
                }
                else
                {
                    builder.Append(remakeWord[i]);
                }
            }

            // The last word has no underscore after it, so it is expanded here. A result of one
            // character is left as is.
            if (builder.Length > 1)
            {
                ReplaceTail(builder, oldWordLength);
            }
            if (builder.Length > 0)
            {
                // In the second pass, oldWordLength marks the start of the current word in the
                // finished builder.
                oldWordLength = 0;
                Capitalize(builder, 0);
                for (int index = 1; index < builder.Length; index++)
                {
                    if (Char.IsWhiteSpace(builder[index]))
                    {
                        int wordLen = index - oldWordLength;
                        // A split grows wordLen by one for each inserted space. Index then jumps
                        // to the space that ends the enlarged word, so inserted spaces are not
                        // treated as boundaries here. For "ObjectName ID", the first word becomes
                        // "Object Name" and index moves from 10 to 11.
                        if (SplitCamelCase(builder, oldWordLength, ref wordLen))
                        {
                            index = oldWordLength + wordLen;
                        }
                        oldWordLength = index + 1;
                        if (oldWordLength < builder.Length)
                        {
                            Capitalize(builder, oldWordLength);
                        }
                    }
                }

                // The final word has no space after it, so it is split separately.
                int lastWordLen = builder.Length - oldWordLength;
                SplitCamelCase(builder, oldWordLength, ref lastWordLen);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Inserts spaces inside the span where the case changes, adds one to sLen for each space,
        /// and runs ReplaceWord on each piece as it is closed off. A space goes before a capital
        /// that follows a lower-case letter. In a run of capitals followed by a letter, a space
        /// goes before the run's last capital, so "XMLData" becomes "XML Data". Returns false for a
        /// span that exactly matches a listed acronym.
        /// </summary>
        private bool SplitCamelCase(StringBuilder word, int sIndex, ref int sLen)
        {
            if (IsAcronym(word, sIndex, sLen))
            {
                return false;
            }
            int oldLen = word.Length;
            int wordStart = sIndex;
            for (int n = sIndex; n < sIndex + sLen; n++)
            {
                if (Char.IsUpper(word[n]))
                {
                    int next = n + 1;
                    if (next < sIndex + sLen && Char.IsUpper(word[next]))
                    {
                        if (n > 0 && Char.IsLower(word[n - 1]) && Char.IsLetter(word[n - 1]))
                        {
                            word.Insert(n, ' ');
                            sLen++;
                            ReplaceWord(word, wordStart, n - wordStart);
                            wordStart = n + 1;
                        }
                        // Moves n to the last capital of the run, with next just after it.
                        next++;
                        while (next < sIndex + sLen && Char.IsUpper(word[next]))
                        {
                            n = next;
                            next++;
                        }
                        // If a digit or the span's end follows the run, the run is kept whole.
                        if (next < sIndex + sLen && Char.IsLetter(word[next]))
                        {
                            word.Insert(n, ' ');
                            sLen++;
                            ReplaceWord(word, wordStart, n - wordStart);
                            wordStart = n + 1;
                        }
                    }
                    else
                    {
                        if (n > 0 && Char.IsLower(word[n - 1]) && Char.IsLetter(word[n - 1]))
                        {
                            word.Insert(n, ' ');
                            sLen++;
                            ReplaceWord(word, wordStart, n - wordStart);
                            wordStart = n + 1;
                        }
                    } 
                }
            }
            if (oldLen == word.Length)
            {
                return false;
            }
            // Closes the last piece, which runs from the last inserted space to the span's end.
            ReplaceWord(word, wordStart, sIndex + sLen - wordStart);
            return true;
        }

        /// <summary>
        /// Acronyms take precedence. A match is written over the same span in listed casing,
        /// keeping the length. Otherwise, an abbreviation match is expanded, which changes the
        /// builder's length.
        /// </summary>
        private void ReplaceWord(StringBuilder word, int sIndex, int sLen)
        {
            if (TryGetAcronym(word, sIndex, sLen, out string replace))
            {
                CopyInto(word, sIndex, replace);
            }
            else if (TryGetAbbreviation(word, sIndex, sLen, out replace))
            {
                ExpandAbbreviation(word, sIndex, sLen, replace);
            }
        }

        /// <summary>
        /// Handles the word that runs from sIndex to the builder's end.
        /// </summary>
        private void ReplaceTail(StringBuilder word, int sIndex)
        {
            ReplaceWord(word, sIndex, word.Length - sIndex);
        }

        /// <summary>
        /// Upper-cases only a lower-case first character. sIndex must lie inside the builder, or
        /// the indexer throws.
        /// </summary>
        private void Capitalize(StringBuilder word, int sIndex)
        {
            char first = word[sIndex];
            if (Char.IsLower(first))
            {
                word[sIndex] = Char.ToUpperInvariant(first);
            }
        }

        /// <summary>
        /// Drops every character from sIndex to the builder's end, not just sLen of them, then
        /// appends and capitalizes the expansion. Each space-separated part is capitalized and, if
        /// it is an acronym, rewritten in listed casing. For example, "ioaff" gives "Io affinity",
        /// then "IO Affinity".
        /// </summary>
        private void ExpandAbbreviation(StringBuilder word, int sIndex, int sLen, string replace)
        {
            // erasing a word and replacing it with its remake from our dictionary
            word.Remove(sIndex, word.Length - sIndex);
            word.Append(replace);
            Capitalize(word, sIndex);
            int wordstart = sIndex;
            for (int r = 0; r < replace.Length; r++)
            {
                if (Char.IsWhiteSpace(word[sIndex + r]))
                {
                    if (TryGetAcronym(word, wordstart, sIndex + r - wordstart, out string wordReplace))
                    {
                        CopyInto(word, wordstart, wordReplace);
                    }
                    wordstart = sIndex + r + 1;
                    Capitalize(word, wordstart);
                }
            }
            // Checks the final part. wordstart still equals sIndex only for a single-word
            // expansion, which keeps its capitalized form.
            if (wordstart != sIndex &&
                TryGetAcronym(word, wordstart, sIndex + replace.Length - wordstart, out string replacement))
            {

                CopyInto(word, wordstart, replacement);
            }
        }

        // searching the word in our dictionary
        private bool TryGetAbbreviation(StringBuilder word, int sIndex, int sLen, out string replace)
        {
            // The key must match exactly, including case, so a segment "Exec" is not expanded.
            return abbreviations.TryGetValue(word.ToString(sIndex, sLen), out replace);
        }

        // if the word contains a value that is in our NotToModifyWord list, word must be returned without some changes
        private bool IsAcronym(StringBuilder word, int sIndex, int sLen)
        {
            // Compares the whole span, case-sensitively, with each entry of the same length.
            // SplitCamelCase uses it to leave a listed acronym unsplit.
            return acronyms.FirstOrDefault(w =>
            {
                if (w.Length == sLen)
                {
                    int k = sIndex;
                    for (int l = 0; l < sLen; l++)
                    {
                        if (!w[l].Equals(word[k]))
                        {
                            return false;
                        }
                        k++;
                    }
                    return true;
                }
                return false;
            }) != null;
        }

        // if several chars "word[m]" are equal 
        // to the chars "w[k]" belonging to the same string "w" from NotToModifyWord list.
        private bool TryGetAcronym(StringBuilder word, int sIndex, int sLen, out string result)
        {
            // Lower-case letters in the span are uppercased before comparing, so "sql" and "Sql"
            // both match "SQL". result receives the entry, or null when none matches.
            result = acronyms.FirstOrDefault(w =>
            {
                if (w.Length == sLen)
                {
                    int k = sIndex;
                    for (int l = 0; l < sLen; l++)
                    {
                        char ch = word[k];
                        if (Char.IsLower(ch))
                        {
                            ch = Char.ToUpperInvariant(ch);
                        }
                        if (!w[l].Equals(ch))
                        {
                            return false;
                        }
                        k++;
                    }
                    return true;
                }
                return false;
            });

            return result != null;
        }

        // replacing all chars in stringbuilder "word[m]" with the chars "c[k]" from the string c
        private static void CopyInto(StringBuilder word, int sIndex, string result)
        {
            // Overwrites result.Length characters from sIndex without changing the builder's
            // length. Callers pass an entry of the same length as the span it replaces.
            int k = sIndex;
            for (int l = 0; l < result.Length; l++)
            {
                word[k] = result[l];
                k++;
            }
        }
    }
}
