/*
 * Reads a text file into lines and holds the per-source state for a line diff. GetLines decodes
 * the file with a reader that looks for a byte order mark and otherwise uses the system default
 * encoding. It then reopens the file to decode the final character and report whether it is a line
 * terminator. The public arrays are indexed by a datasource number and are filled by the diff
 * functions class, which keeps each source's lines, read cursor and detected encoding here.
 * ComputeBestEncoding later picks one of those encodings.
 */
namespace VaultLib
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.IO;

    public class file_baton_t
    {
        public static string[] GetLines(string filename, out Encoding encReturned, out bool lastchariseol)
        {
            lastchariseol = false;
            List<string> lines = new List<string>();

            // initial pass to determine encoding and read the lines from the file.
            try
            {
                // Autodetect the encoding of the file.
                using (StreamReader sr = new StreamReader(filename, Encoding.Default, true))
                {
                    string line = sr.ReadLine();
                    while (line != null)
                    {
                        lines.Add(line);
                        line = sr.ReadLine();
                    }
                    // CurrentEncoding is read only after the whole file has been consumed, so it
                    // reflects any byte order mark that was found; without one it stays
                    // Encoding.Default.
                    encReturned = sr.CurrentEncoding;
                }
            }
            catch (Exception ex)
            {
                // Any read failure is rethrown wrapped with the file name, so the caller never
                // gets a partial line list.
                throw new Exception(String.Format("Failed to read file {0}.", filename), ex);
            }

            if (lines.Count > 0)
            {
                // Get the last char value.
                byte[] lastCharBytes = null;

                // ReadLine drops terminators, so the last character is reread from raw bytes, and
                // the byte count of one newline sets how many: 1 for UTF-8, 2 for UTF-16.
                try {
                    // count the number of bytes in the EOL sequence for this encoding.
                    long nEOLByteCount = encReturned.GetByteCount("\n");
                    using (FileStream f = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        // get file size
                        long len = f.Length;
                        // A file shorter than one newline leaves lastCharBytes null. A file
                        // exactly that long is already at position 0, so no seek is needed.
                        if (len >= nEOLByteCount)
                        {
                            // seek to just before end
                            if (len != nEOLByteCount)
                                f.Seek(-1 * nEOLByteCount, SeekOrigin.End);

                            // read last bytes
                            lastCharBytes = new byte[nEOLByteCount];
                            int nCurrentPos = 0;
                            // Read may return fewer bytes than asked, so the loop continues from
                            // nCurrentPos until all are read; a zero-byte read abandons the check.
                            while (nEOLByteCount > 0)
                            {
                                int nBytesRead = f.Read(lastCharBytes, nCurrentPos, (int)nEOLByteCount);
                                if (nBytesRead > 0)
                                {
                                    nEOLByteCount -= nBytesRead;
                                    nCurrentPos += nBytesRead;
                                }
                                else
                                {
                                    lastCharBytes = null;
                                    break;
                                }
                            }
                        }
                    }
                }
                catch
                {
                    // ignore any weirdness
                }

                // If the tail could not be read, lastchariseol stays false.
                if (lastCharBytes != null)
                {
                    // decode into a char and see if it's a line terminator
                    char c = encReturned.GetString(lastCharBytes)[0];
                    lastchariseol = ((c == '\n') || (c == '\r'));
                }
            }

            return lines.ToArray();
        }

        /// <summary>
        /// Returns the first of the four encodings that is set and differs from Encoding.Default,
        /// along with its index, or Encoding.Default and -1 when none qualifies. For example, enc =
        /// {null, Default, UTF-8, null} yields UTF-8 and index 2.
        /// </summary>
        public System.Text.Encoding ComputeBestEncoding(out int nEncodingIndex)
        {
            nEncodingIndex = -1;
            System.Text.Encoding best_encoding = System.Text.Encoding.Default;
            for (int encoding_loop = 0; encoding_loop < 4; ++encoding_loop)
                if (enc[encoding_loop] != null && !enc[encoding_loop].Equals(System.Text.Encoding.Default))
                {
                    nEncodingIndex = encoding_loop;
                    best_encoding = enc[encoding_loop];
                    break;
                }

            return best_encoding;
        }

        /// <summary>
        /// Per-source slots indexed by the datasource value: the file path, its lines, the next
        /// line to hand out (curp) and the end bound (endp).
        /// </summary>
        public string[] path = new string[4];
        public string[][] buffer = new string[4][];
        public string eol = Environment.NewLine;
        public long[] curp = new long[4];
        public long[] endp = new long[4];
        /// <summary>
        /// token is the last token handed out. reuse_token marks it as discarded, so the next
        /// request refills it instead of allocating a new one.
        /// </summary>
        public file_token_t token = null;
        public System.Text.Encoding[] enc = new System.Text.Encoding[4];
        public bool reuse_token = false;
        public ulong options = 0;
        public bool[] lastfilechariseol = new bool[3];
    }
}
