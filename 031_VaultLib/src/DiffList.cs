/*
 * Loads two text files as arrays of lines and computes their differences through
 * libsgdcore_lite.svn_diff_file. Each modified hunk is kept as a DiffNode that can print itself in
 * the classic normal diff format. FileOfLines reads a file with byte-order-mark detection,
 * remembers the detected encoding, and can write its lines back with a chosen line ending.
 * DiffList is an ArrayList of DiffNode objects that share the two FileOfLines. DiffNode line
 * numbers are zero-based indexes into those arrays and become one-based only when written.
 */
using System;
using System.Text;
using System.Collections;
using System.IO;

namespace VaultLib
{
    /// <summary>
    /// represents one line of a file.
    /// </summary>
    public class Line
    {
        public Line(string s)
        {
            this.m_text = s;
        }

        public string m_text;
    }

    /// <summary>
    /// represents a file.  contains an array of Line objects.
    /// </summary>
    public class FileOfLines
    {
		/// <summary>
		/// Line-ending choices for SaveToFile and file_output_baton_t.set_eol. EOL_NONE, EOL_NATIVE
		/// and unknown values all map to Environment.NewLine.
		/// </summary>
		public const int EOL_NONE = 1;
		public const int EOL_NATIVE = 2;
		public const int EOL_CR = 3;
		public const int EOL_LF = 4;
		public const int EOL_CRLF = 5;

        internal string m_fileName;

        public Line[] m_lines;

		/// <summary>
		/// Replaced by the reader's detected encoding when a file is loaded, so a later save writes
		/// back in that same encoding.
		/// </summary>
		internal Encoding m_Encoding = Encoding.Default;

        public string GetFileName()
        {
            return this.m_fileName;
        }

        public void SaveToFile(string filename, int whicheol)
        {
            string e = null;
            switch (whicheol)
            {
				case EOL_NATIVE:
					e = System.Environment.NewLine;
					break;
				case EOL_NONE:
					e = System.Environment.NewLine;
					break;
				case EOL_CR:
					e = "\r";
					break;
				case EOL_LF:
					e = "\n";
					break;
				case EOL_CRLF:
					e = "\r\n";
					break;
				default:
					e = System.Environment.NewLine;
					break;
            }

			// Must set readonly to false to write the output file over the original.
			if (System.IO.File.Exists(filename))
			{
				// Clears attributes such as read-only so that the StreamWriter can overwrite the
				// existing file.
				Misc.SetFileAttributes(filename, System.IO.FileAttributes.Normal);
			}
			TextWriter tw = null;
			try
			{
				tw = new StreamWriter(filename, false, m_Encoding);
			}
			catch
			{
				// Retries once after a one-second pause, for a file briefly held elsewhere; a
				// second failure propagates to the caller.
				System.Threading.Thread.Sleep(1000);
				tw = new StreamWriter(filename, false, m_Encoding);
			}

			for (int i=0; i<m_lines.Length; i++)
			{
				// Every line, the last included, is followed by the chosen terminator, so a
				// non-empty save always ends with one. An empty m_lines gives an empty file.
				tw.Write("{0}{1}", m_lines[i].m_text, e);
			}
			tw.Flush();
			tw.Close();
        }

        public FileOfLines(string sName)
        {
            m_fileName = sName;
            string sLine;
            int k = 0;
			System.IO.FileStream	fs = null;
			try
			{
				fs = System.IO.File.OpenRead(m_fileName);
			}
			catch
			{
				System.Threading.Thread.Sleep(1000);
				fs = System.IO.File.OpenRead(m_fileName);
			}
			// Detects the encoding from a byte-order mark and otherwise uses the system default.
			// ReadLine strips CR, LF or CRLF, so the original endings are lost and SaveToFile must
			// be told which one to use.
			StreamReader r = new StreamReader(fs, Encoding.Default, true);
            ArrayList s = new ArrayList();
            while ((sLine = r.ReadLine()) != null)
            {
                s.Add(new Line(sLine));
                k++;
            }
			// Read after the whole file is consumed, once detection from the byte-order mark has
			// taken effect.
			m_Encoding = r.CurrentEncoding;
			r.Close();
			this.m_lines = new Line[s.Count];
            s.CopyTo(this.m_lines);
        }

		public System.Text.Encoding	Encoding
		{
			get
			{
				return m_Encoding;
			}
			set
			{
				m_Encoding = value;
			}
		}
    }



    /// <summary>
    /// represents the list of Diff objects
    /// </summary>
    public class DiffList : ArrayList
    {
        public FileOfLines m_left_file;
        public FileOfLines m_right_file;

        public DiffList(string left_filename, string right_filename)
        {
			svn_diff_t diffs = null;
			// Computes the hunks from the two paths. The files are then loaded here so that
			// DiffNode can print their text.
			libsgdcore_lite.svn_diff_file(ref diffs, left_filename, right_filename, false);
            m_left_file = new FileOfLines(left_filename);
            m_right_file = new FileOfLines(right_filename);

			for (svn_diff_t h = diffs; h != null; h = h.next)
			{
				// Only modified hunks are kept. Slot 0 of m_start and m_length describes the left
				// file and slot 1 the right.
				if (h.type == type_e.type_diff_modified)
				{
					DiffNode tring = new DiffNode(m_left_file, m_right_file, h.m_start[0], h.m_start[1], h.m_length[0], h.m_length[1]);
					Add(tring);
				}
			}
        }

        internal DiffList()
        {
        }

        /// <summary>
        /// writes each diff node to the given output stream.
        /// </summary>
        public void Write(TextWriter tw)
        {
            foreach (DiffNode item in this)
            {
                item.Write(tw);
            }
        }
    }



	public class DiffNode
	{
		public int m_left_firstLine;
		public int m_right_firstLine;
		public int m_left_countLines;
		public int m_right_countLines;

		public FileOfLines m_left_file;
		public FileOfLines m_right_file;

		public int m_right_lastLine
		{
			get
			{
				// With a count of zero this gives firstLine - 1, one before the range.
				return (m_right_firstLine + m_right_countLines - 1);
			}
		}

		public int m_left_lastLine
		{
			get
			{
				return (m_left_firstLine + m_left_countLines - 1);
			}
		}

		internal DiffNode(FileOfLines left_file, FileOfLines right_file, int line0, int line1, int deleted, int inserted)
		{
			m_left_firstLine = line0;
			m_right_firstLine = line1;
			m_left_countLines = deleted;
			m_right_countLines = inserted;
			m_left_file = left_file;
			m_right_file = right_file;
		}

		/// <summary>
		/// writes a diff node to the given stream, putting into standard diff format
		/// </summary>
		public void Write(TextWriter tw)
		{
			string sEol = "\n";
			// A hunk with no lines on either side prints nothing.
			if (m_left_countLines <= 0 && m_right_countLines <= 0)
			{
				return;
			}
			if (m_left_countLines > 0 && m_right_countLines > 0)
			{
				if (m_left_countLines > 1)
				{
					// Ranges print one-based. A left start of 4 (zero-based) with 2 lines prints
					// 5,6, and changing it against a right start of 4 with 3 lines prints 5,6c5,7.
					tw.Write("{0},{1}", m_left_firstLine + 1, m_left_firstLine + m_left_countLines);
				}
				else
				{
					tw.Write("{0}", m_left_firstLine + 1);
				}
				tw.Write("c");
				if (m_right_countLines > 1)
				{
					tw.Write("{0},{1}", m_right_firstLine + 1, m_right_firstLine + m_right_countLines);
				}
				else
				{
					tw.Write("{0}", m_right_firstLine + 1);
				}
			}
			else if (m_left_countLines > 0)
			{
				if (m_left_countLines > 1)
				{
					tw.Write("{0},{1}", m_left_firstLine + 1, m_left_firstLine + m_left_countLines);
				}
				else
				{
					tw.Write("{0}", m_left_firstLine + 1);
				}
				tw.Write("d");
				// A deletion names the right line after which the left lines were removed, which
				// is firstLine with no +1. Deleting left index 4 against a right start of 4 gives
				// 5d4.
				tw.Write("{0}", m_right_firstLine);
			}
			else if (m_right_countLines > 0)
			{
				// An insertion likewise names the left line it follows: right index 4 with 1 line
				// against a left start of 4 gives 4a5.
				tw.Write("{0}", m_left_firstLine);
				tw.Write("a");
				if (m_right_countLines > 1)
				{
					tw.Write("{0},{1}", m_right_firstLine + 1, m_right_firstLine + m_right_countLines);
				}
				else
				{
					tw.Write("{0}", m_right_firstLine + 1);
				}
			}
			// The header and separator end in a bare LF, while the text lines use WriteLine and so
			// the writer's NewLine.
			tw.Write(sEol);

			if (m_left_countLines > 0)
			{
				for (int i = m_left_firstLine; i < m_left_firstLine + m_left_countLines; i++)
				{
					// Indexes the stored lines directly, so the ranges must lie within the files
					// loaded by DiffList.
					tw.WriteLine("< {0}", m_left_file.m_lines[i].m_text);
				}
				if (m_right_countLines > 0)
				{
					tw.Write("---");
					tw.Write(sEol);
				}
			}
			if (m_right_countLines > 0)
			{
				for (int i = m_right_firstLine; i < m_right_firstLine + m_right_countLines; i++)
				{
					tw.WriteLine("> {0}", m_right_file.m_lines[i].m_text);
				}
			}
		}
	}
}
