/*
 * Writes the result of a three-way merge to a stream, driven by hunk callbacks from
 * libsgdcore_lite.svn_diff_output. file_output_baton_t keeps per-source state in three slots, 0
 * for original, 1 for modified and 2 for latest. That state covers the lines, how far each source
 * has been consumed, and the conflict markers and options. output_fns_t receives each hunk,
 * advances the chosen source's cursor to the hunk start by skipping lines, then copies the hunk's
 * lines with the line ending placed before every line but the first. check_eof_for_last_eol adds a
 * final ending afterwards. The node, tree, position, lcs and snake classes and svn_diff_t are
 * plain data holders for the diff computation.
 */
using System.IO;
using System;

namespace VaultLib
{
	public class file_output_baton_t
	{
		public System.IO.StreamWriter output_file;
		/// <summary>
		/// Each three-element array is indexed by source: 0 original, 1 modified, 2 latest.
		/// </summary>
		public string[] path = new string[3];
		/// <summary>
		/// Records whether each source ended with a line ending; check_eof_for_last_eol reads these
		/// flags.
		/// </summary>
		public bool[] lastfilechariseol = new bool[3];
		public int[] current_line = new int[3];
		public string conflict_modified;
		public string conflict_original;
		public string conflict_separator;
		public string conflict_latest;

		private string _eol = System.Environment.NewLine;
		public string EOL { get { return _eol; } }
		/// <summary>
		/// Uses the same mapping as FileOfLines.SaveToFile: EOL_NONE, EOL_NATIVE and unknown values
		/// give Environment.NewLine.
		/// </summary>
		public void set_eol(int whicheol)
		{
            switch (whicheol)
            {
				case FileOfLines.EOL_NATIVE:
					_eol = System.Environment.NewLine;
					break;
				case FileOfLines.EOL_NONE:
					_eol = System.Environment.NewLine;
					break;
				case FileOfLines.EOL_CR:
					_eol = "\r";
					break;
				case FileOfLines.EOL_LF:
					_eol = "\n";
					break;
				case FileOfLines.EOL_CRLF:
					_eol = "\r\n";
					break;
				default:
					_eol = System.Environment.NewLine;
					break;
            }
		}

		public string[][] buffer = new string[3][];
		/// <summary>
		/// Per source, curp counts lines consumed and endp the number available. current_line
		/// indexes buffer and keeps advancing even after the source is exhausted.
		/// </summary>
		public long[] endp = new long[3];
		public long[] curp = new long[3];
		public bool display_original_in_conflict;
		public bool display_resolved_conflicts;
	}

	public class node_t : IComparable
	{
		public node_t parent;
		public node_t left;
		public node_t right;
		public file_token_t token;

		public int CompareTo(object obj)
		{
			return token.CompareTo(((node_t)obj).token);
		}
	};

	public class tree_t
	{
		public node_t root;
	};

	public class position_t
	{
		public position_t next;
		public position_t prev;
		public node_t node;
		public int offset;
		public int maxoffset;
	};

	public class lcs_t
	{
		public lcs_t next;
		public position_t[] position = new position_t[2];
		public int length;
	};

	public class snake_t
	{
		public lcs_t lcs;
		public int y;
		public position_t[] position = new position_t[2];
	};


	public enum file_output_type_e
	{
		file_output_skip,
		file_output_normal
	};
	
    //
    // used to store tokens from one of the two diffed items
    //
	public class file_token_t : IComparable
	{
		/// <summary>
		/// Tokens are equal when their line text is identical; CompareTo orders them by line text
		/// for the tree of node_t.
		/// </summary>
		public bool Equals(file_token_t obj)
		{
			return this.line == obj.line;
		}

		public int length;
		public string line;

		public int CompareTo(object obj)
		{
			return line.CompareTo(((file_token_t) obj).line);
		}
	}


	//
	// instead of the svn_diff_t structs from diff.h.
	//
	public class svn_diff_t
	{
		public svn_diff_t next;
		public type_e type;
		/// <summary>
		/// Index 0 is original, 1 modified and 2 latest in a three-way diff; DiffList reads 0 and 1
		/// as left and right.
		/// </summary>
		public int[] m_start = new int[3];   /* Starting lines of each part */
		public int[] m_length = new int[3];     /* Lengths of each part */
		/// <summary>
		/// For a conflict, an optional diff between the two sides that output_conflict can print
		/// instead of markers.
		/// </summary>
		public svn_diff_t resolved_diff;
	}



	public class output_fns_t
	{
		file_output_baton_t _baton;
		/// <summary>
		/// False until the first line or marker is written. It decides whether a line ending must
		/// precede the next write, so the output never starts with an ending.
		/// </summary>
		bool _wrote_to_output_file;

		public output_fns_t(file_output_baton_t baton)
		{
			_baton = baton;
			_wrote_to_output_file = false;
		}

		public void init_for_write()
		{
			// Resets the first-write flag, so the first line of a new output again gets no leading
			// ending.
			_wrote_to_output_file = false;
		}

		public void output_common(int original_start, int original_length, int modified_start, int modified_length, int latest_start, int latest_length)
		{
			// Unchanged region, copied from the original.
			file_output_hunk(0, original_start, original_length);
		}

		public void output_diff_modified(int original_start, int original_length, int modified_start, int modified_length, int latest_start, int latest_length)
		{
			file_output_hunk(1, modified_start, modified_length);
		}

		public void output_diff_latest(int original_start, int original_length, int modified_start, int modified_length, int latest_start, int latest_length)
		{
			file_output_hunk(2, latest_start, latest_length);
		}

		public void output_diff_common(int original_start, int original_length, int modified_start, int modified_length, int latest_start, int latest_length)
		{
            // Both sides made the same change, and the modified copy is written.
            file_output_hunk(1, modified_start, modified_length);
		}

		public void output_conflict(int original_start, int original_length, int modified_start, int modified_length, int latest_start, int latest_length, svn_diff_t resolved_diff)
		{
			// When enabled, only the resolved form is written.
			if (resolved_diff != null && _baton.display_resolved_conflicts)
			{
				try
				{
					// Writes the resolved diff through this same object, so the cursors and the
					// first-write flag carry on as if the lines were inline.
					libsgdcore_lite.svn_diff_output(resolved_diff, this);
				}
				catch
				{
					throw;
				}
				return;
			}

			try
			{
				// The conflict layout is: modified marker, modified lines, optionally the original
				// marker and lines, separator, latest lines, latest marker. Each marker lands on
				// its own line because file_output_marker writes the ending first.
				file_output_marker(_baton.conflict_modified);
			}
			catch (Exception ex)
			{
				throw new Exception("error writing file", ex);
			}

			file_output_hunk(1, modified_start, modified_length);

            if (_baton.display_original_in_conflict)
            {
                try
                {
                    file_output_marker(_baton.conflict_original);
                }
                catch (Exception ex)
                {
                    throw new Exception("error writing file", ex);
                }

                file_output_hunk(0, original_start, original_length);
            }
			
            try
			{
				file_output_marker(_baton.conflict_separator);
			}
			catch (Exception ex)
			{
				throw new Exception("error writing file", ex);
			}

			file_output_hunk(2, latest_start, latest_length);

			try
			{
				file_output_marker(_baton.conflict_latest);
			}
			catch (Exception ex)
			{
				throw new Exception("error writing file", ex);
			}
		}

		/// <summary>
		/// Writes a conflict marker line the way file_output_line writes lines: the newline goes
		/// before it.
		/// </summary>
		void file_output_marker(string marker)
		{
			if (_wrote_to_output_file)
			{
				_baton.output_file.Write("{0}{1}", _baton.EOL, marker);
			}
			else
			{
				_baton.output_file.Write("{0}", marker);
				_wrote_to_output_file = true;
			}
		}

		void file_output_line(file_output_type_e type, int idx)
		{
			long curp, endp;
			int current_line;

			curp = _baton.curp[idx];
			endp = _baton.endp[idx];
			current_line = _baton.current_line[idx];

			try
			{
				_baton.current_line[idx]++;

				// Past the end of this source's buffer nothing is written. current_line was
				// already advanced, so the hunk loops still end.
				if (curp == endp)
				{
					return;
				}

				if (type != file_output_type_e.file_output_skip)
				{
					if (_wrote_to_output_file)
					{
						// The ending is written before the line, so the output ends without one
						// until check_eof_for_last_eol runs.
						_baton.output_file.Write("{0}{1}", _baton.EOL, _baton.buffer[idx][current_line]);
					}
					else
					{
						_baton.output_file.Write("{0}", _baton.buffer[idx][current_line]);
						_wrote_to_output_file = true;
					}
				}

				_baton.curp[idx]++;
			}
			catch (Exception ex)
			{
				throw new Exception("error writing file", ex);
			}
		}

		public void check_eof_for_last_eol()
		{
			// Errors while writing the final ending are ignored.
			try
			{
				if (_wrote_to_output_file)
				{
					// If original and modified disagree about a final ending, modified's flag
					// decides; otherwise latest's flag does. Example: original true and modified
					// false give idx 1, so no ending is added.
					int idx = (_baton.lastfilechariseol[0] != _baton.lastfilechariseol[1]) ? 1 : 2;
					if (_baton.lastfilechariseol[idx])
					{
						_baton.output_file.Write("{0}", _baton.EOL);
						_wrote_to_output_file = true;
					}
				}
			}
			catch
			{
			}
		}

		void file_output_hunk(int idx, int target_line, int target_length)
		{
			// Skips source lines before the hunk start. Lines are consumed in order, so the hunks
			// for one source must arrive in ascending order.
			while (_baton.current_line[idx] < target_line)
			{
				try
				{
					file_output_line(file_output_type_e.file_output_skip, idx);
				}
				catch
				{
					throw;
				}
			}
			
            target_line += target_length;

			while (_baton.current_line[idx] < target_line)
			{
				file_output_line(file_output_type_e.file_output_normal, idx);
			}
		}


	}

}
