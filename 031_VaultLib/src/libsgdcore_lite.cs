/*
 * Computes line-based two-way and three-way diffs and three-way merges. Each input is split into
 * tokens through svn_diff_fns_t, and every token goes into one binary tree shared by all inputs,
 * so equal lines become the same node_t and later steps compare only node references. lcs finds
 * the common runs between two circular position lists. svn_diff3__diff3 walks the
 * original-vs-modified and original-vs-latest runs together to build a linked list of svn_diff_t
 * hunks, calling resolve_conflict where both sides changed the same region. _do_merge and
 * _test_merge classify that list, and svn_diff3_file_output replays it through output_fns_t to
 * write a merged file.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Schema;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace VaultLib
{
    #region Diff Declarations

    /// <summary>
    /// Every method is static. Token offsets in position lists are 1-based, while the m_start
    /// values stored in svn_diff_t hunks are 0-based (offset minus one).
    /// </summary>
    public class libsgdcore_lite
    {
		/** This value indicates that no error has occurred. */
		public const int SVN_NO_ERROR = 0;

		private tree_t tree = new tree_t();
        private string _eol = Environment.NewLine;


		/// <summary>
		/// Merges modified and latest against original and writes the result only when no conflict
		/// hunk exists; the return value tells error, conflicts, changed or unchanged apart.
		/// </summary>
		public static SGD_MergeResult _do_merge(
			string szPathname1,
			string szPathname2,
			string szPathname3,
			string szPathnameResult,
			int eol
			)
		{
			svn_diff_t diff = null;
			Encoding enc;

			try
			{
				// Any exception from tokenizing or diffing becomes SGD_MergeResult_Error; enc
				// receives the encoding chosen while reading the inputs and is reused for the
				// output.
				svn_diff3_file(ref diff, szPathname1, szPathname2, szPathname3, out enc);
			}
			catch
			{
				return SGD_MergeResult.SGD_MergeResult_Error;
			}

			// On conflicts nothing is written, so szPathnameResult is left as it was.
			if (contains_conflicts(diff))
			{
				return SGD_MergeResult.SGD_MergeResult_Conflicts;
			}

			try
			{
				// The false argument overwrites any existing result file, and the writer uses the
				// encoding picked during diffing.
				using(StreamWriter swOut = new StreamWriter(szPathnameResult, false, enc))
				{
					// Conflict marker arguments are null so the defaults apply, but this point is
					// only reached with a conflict-free hunk list.
					svn_diff3_file_output(swOut, ref diff, eol, szPathname1, szPathname2, szPathname3, null, null, null, null, true, false);
				}
			}
			catch
			{
				return SGD_MergeResult.SGD_MergeResult_Error;
			}

			// Any hunk other than type_common means at least one side changed something relative
			// to the original.
			if (contains_diffs(diff))
				return SGD_MergeResult.SGD_MergeResult_Ok_With_Changes;
			return SGD_MergeResult.SGD_MergeResult_Ok_Same_As_Original;
		}

		/// <summary>
		/// Runs the same diff as _do_merge without writing anything and reports how many top-level
		/// conflict hunks it found.
		/// </summary>
		public static SGD_MergeResult _test_merge(
			string szPathname1,
			string szPathname2,
			string szPathname3,
			out int numConflicts
			)
		{
			// Assigned first so the out parameter is also set on the error return.
			numConflicts = 0;

			svn_diff_t diff = null;
			Encoding enc;

			try
			{
				svn_diff3_file(ref diff, szPathname1, szPathname2, szPathname3, out enc);
			}
			catch
			{
				return SGD_MergeResult.SGD_MergeResult_Error;
			}

			numConflicts = count_conflicts(diff);
			if (numConflicts > 0)
			{
				return SGD_MergeResult.SGD_MergeResult_Conflicts;
			}

			if (contains_diffs(diff))
				return SGD_MergeResult.SGD_MergeResult_Ok_With_Changes;

			return SGD_MergeResult.SGD_MergeResult_Ok_Same_As_Original;
		}

		/// <summary>
		/// Writes the merged text described by a hunk list into output_file. The three files are
		/// read again in full here, because output works from line buffers rather than from the
		/// tokens used for diffing.
		/// </summary>
		public static void svn_diff3_file_output(
			StreamWriter output_file,
			ref svn_diff_t diff,
			int eol,
			string original_path,
			string modified_path,
			string latest_path,
			string conflict_original,
			string conflict_modified,
			string conflict_latest,
			string conflict_separator,
			bool display_original_in_conflict,
			bool display_resolved_conflicts)
		{
			file_output_baton_t baton = new file_output_baton_t();
			output_fns_t output_vtable;

			baton.output_file = output_file;
			baton.path[(int)svn_diff_datasource_e.svn_diff_datasource_original] = original_path;
			baton.path[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = modified_path;
			baton.path[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = latest_path;
			// Null marker arguments fall back to conflict markers built from the paths: modified
			// on the opening line, original on the middle line and latest on the closing line.
			baton.conflict_modified = (conflict_modified != null) ? conflict_modified : "<<<<<<< " + modified_path;
			baton.conflict_original = (conflict_original != null) ? conflict_original : "||||||| " + original_path;
			baton.conflict_separator = (conflict_separator != null) ? conflict_separator : "=======";
			baton.conflict_latest = (conflict_latest != null) ? conflict_latest : ">>>>>>> " + latest_path;
			baton.display_original_in_conflict = display_original_in_conflict;
			// Resolved sub-hunks are shown only when the original text is not shown inside
			// conflicts; display_original_in_conflict takes precedence.
			baton.display_resolved_conflicts = display_resolved_conflicts && !display_original_in_conflict;
			baton.set_eol(eol);

			for (int i = 0; i < 3; i++)
			{
				Encoding enc;
				baton.buffer[i] = file_baton_t.GetLines(baton.path[i], out enc, out baton.lastfilechariseol[i]);
				baton.curp[i] = 0;
				baton.endp[i] = baton.buffer[i].LongLength;
			}

			try
			{
				// The order is init_for_write, then replay of every hunk, then
				// check_eof_for_last_eol, all on the same output_fns_t instance.
				output_vtable = new output_fns_t(baton);
				output_vtable.init_for_write();
				svn_diff_output(diff, output_vtable);
				output_vtable.check_eof_for_last_eol();
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Walks the hunk list in order and hands each hunk's start and length for all three
		/// sources to the matching output_fns_t method. A conflict also passes its resolved_diff
		/// sub-list. Hunk types without a case produce no output.
		/// </summary>
		public static void svn_diff_output(
			svn_diff_t diff,
			output_fns_t vtable)
		{
			while (diff != null)
			{
				switch (diff.type)
				{
					case type_e.type_common:
						try
						{
							// Starts are 0-based line indexes and are cast to int here.
							vtable.output_common(
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original],
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest]);
						}
						catch
						{
							throw;
						}
						break;

					case type_e.type_diff_common:
						try
						{
							vtable.output_diff_common(
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original],
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest]);
						}
						catch
						{
							throw;
						}
						break;

					case type_e.type_diff_modified:
						try
						{
							vtable.output_diff_modified(
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original],
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest]);
						}
						catch
						{
							throw;
						}
						break;

					case type_e.type_diff_latest:
						try
						{
							vtable.output_diff_latest(
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original],
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest]);
						}
						catch
						{
							throw;
						}
						break;

					case type_e.type_conflict:
						try
						{
							vtable.output_conflict(
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original],
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
								(int)diff.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest],
								(int)diff.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest],
								diff.resolved_diff);
						}
						catch
						{
							throw;
						}
						break;
				}
				diff = diff.next;
			}
		}

		/// <summary>
		/// Returns true at the first hunk that is not type_common; an empty (null) list counts as
		/// no change.
		/// </summary>
		public static bool contains_diffs(svn_diff_t diff)
		{
			while (diff != null)
			{
				if (diff.type != type_e.type_common)
				{
					return true;
				}
				diff = diff.next;
			}
			return false;
		}

		/// <summary>
		/// Stops at the first type_conflict hunk; only top-level hunks are checked, not
		/// resolved_diff sub-lists.
		/// </summary>
		public static bool contains_conflicts(svn_diff_t diff)
		{
			while (diff != null)
			{
				if (diff.type == type_e.type_conflict)
				{
					return true;
				}
				diff = diff.next;
			}
			return false;
		}

		/// <summary>
		/// Counts top-level conflict hunks only. Sub-hunks inside resolved_diff are not visited, so
		/// one conflict hunk counts once however it was split.
		/// </summary>
		public static int count_conflicts(svn_diff_t diff)
		{
			int i = 0;
			while (diff != null)
			{
				if (diff.type == type_e.type_conflict)
				{
					i++;
				}
				diff = diff.next;
			}
			return i;
		}

		/// <summary>
		/// General form of count_conflicts for any hunk type, again over top-level hunks only.
		/// </summary>
		public static int count_type(svn_diff_t diff, type_e t)
		{
			int i = 0;
			while (diff != null)
			{
				if (diff.type == t)
				{
					i++;
				}
				diff = diff.next;
			}
			return i;
		}


		/// <summary>
		/// Wraps the three paths in a file_baton_t indexed by svn_diff_datasource_e and runs
		/// svn_diff3; the encoding index it returns is dropped.
		/// </summary>
		private static void svn_diff3_file(
			ref svn_diff_t diff,
			string original,
			string modified,
			string latest,
			out Encoding enc
			)
		{
			file_baton_t file_baton = new file_baton_t();
			svn_diff_fns_t vtable;

			file_baton.path[(int)svn_diff_datasource_e.svn_diff_datasource_original] = original;
			file_baton.path[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = modified;
			file_baton.path[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = latest;
			vtable = new svn_diff_fns_t(file_baton);

			int nEncodingIndex = -1;
			svn_diff3(ref diff, vtable, out enc, out nEncodingIndex);
		}

		/// <summary>
		/// Reads every token from one datasource and builds its position list. Each position gets a
		/// 1-based offset in reading order and the node returned by tree_insert_token, so equal
		/// tokens from any datasource share one node.
		/// </summary>
		private static void get_tokens(
			ref position_t position_list,
			ref tree_t tree,
			svn_diff_fns_t vtable,
			svn_diff_datasource_e datasource
			)
		{
			position_t position_start = null, position = null, position_prev = null, position_end = null;
			node_t node;
			file_token_t token;
			int offset = 0;

			// Stays null when the datasource yields no tokens.
			position_list = null;
			try
			{
				vtable.datasource_open(datasource);
			}
			catch
			{
				throw;
			}

			token = null;

			// null node, needed for inserting tokens into the tree
			node_t null_node = null;
			if (tree.root == null)
			{
				tree.root = null_node;
			}

			while (true)
			{
				try
				{
					// A null token marks the end of the datasource.
					vtable.datasource_get_next_token(ref token, datasource);
					if (token == null)
						break;
				}
				catch
				{
					throw;
				}

				offset++;
				try
				{
					node = tree_insert_token(ref tree, null_node, vtable, token);
				}
				catch
				{
					throw;
				}

				position = new position_t();
				position.next = null;
				position.node = node;
				position.offset = offset;

				position.prev = position_prev;
				position_prev = position;

				if (position_end != null)
				{
					position_end.next = position;
				}
				else
				{
					position_start = position;
				}
				position_end = position;
			}

			// The list is closed into a ring, and the returned pointer is the last position, so
			// position_list.next is the first. lcs and svn_diff3__diff3 rely on this tail-first
			// shape: for tokens at offsets 1..4, position_list.offset is 4 and
			// position_list.next.offset is 1.
			position_end = position_start;
			if (position_start != null)
			{
				// cycle list
				position_start.prev = position;
				position.next = position_start;
			}
			position_list = position;

			if (position != null)
			{
				// Starting at the tail, the loop stores the highest offset in each position around
				// the ring and stops on returning to the tail. For a single token the first step
				// lands on itself and ends the loop.
				int maxoffset = position.offset;
				position_t position_loop = position_list;
				while (position_loop != null)
				{
					position_loop.maxoffset = maxoffset;
					position_loop = position_loop.next;
					if (position_loop.offset >= maxoffset)
						break;
				}
			}

			return;
		}

		/// <summary>
		/// Same as get_tokens, but the datasource is filled from an array of lines through
		/// datasource_set_lines instead of being opened.
		/// </summary>
		private static void get_tokens_from_stringarray(
			svn_diff_datasource_e datasource,
			string[] lines,
			svn_diff_fns_t vtable,
			ref tree_t tree,
			out position_t position_list)
		{
			position_list = null;

			position_t position_start = null;
			position_t position = null;
			position_t position_end = null;
			position_t position_prev = null;

			node_t node;
			file_token_t token;
			int offset = 0;

			try
			{
				vtable.datasource_set_lines(datasource, lines);
			}
			catch
			{
				throw;
			}

			token = null;

			// null node, needed for inserting tokens into the tree
			node_t null_node = null;
			if (tree.root == null)
			{
				tree.root = null_node;
			}

			while (true)
			{
				try
				{
					vtable.datasource_get_next_token(ref token, datasource);
					if (token == null)
						break;
				}
				catch
				{
					throw;
				}

				offset++;
				try
				{
					node = tree_insert_token(ref tree, null_node, vtable, token);
				}
				catch
				{
					throw;
				}

				position = new position_t();
				position.next = null;
				position.node = node;
				position.offset = offset;

				position.prev = position_prev;
				position_prev = position;

				if (position_end != null)
				{
					position_end.next = position;
				}
				else
				{
					position_start = position;
				}
				position_end = position;
			}

			position_end = position_start;
			if (position_start != null)
			{
				// cycle list
				position_start.prev = position;
				position.next = position_start;
			}
			position_list = position;

			if (position != null)
			{
				int maxoffset = position.offset;
				position_t position_loop = position_list;
				while (position_loop != null)
				{
					position_loop.maxoffset = maxoffset;
					position_loop = position_loop.next;
					if (position_loop.offset >= maxoffset)
						break;
				}
			}

			return;
		}



		/// <summary>
		/// Finds or inserts a token in an unbalanced binary search tree ordered by token_compare.
		/// When an equal token exists, the new one is discarded and the existing node is returned.
		/// This is what lets node identity stand for token equality everywhere else. The walk stops
		/// at ref_node, which both callers pass as null.
		/// </summary>
		private static node_t tree_insert_token(ref tree_t tree, node_t ref_node, svn_diff_fns_t vtable, file_token_t token)
		{
			node_t node_new = new node_t();
			int compare;

			// walk tree to look for an existing instance of this token
			node_t node_copy = tree.root;
			while (node_copy != ref_node)
			{
				// parent tracks the last node visited, which becomes the new node's parent if no
				// match is found.
				node_new.parent = node_copy;

				compare = vtable.token_compare(node_new.parent.token, token);
				if (compare == 0)
				{
					vtable.file_token_discard(token);
					return node_copy;
				}

				if (compare > 0)
				{
					node_copy = node_copy.left;
				}
				else
				{
					node_copy = node_copy.right;
				}
			}

			// not found, so insert it in the tree
			node_new.left = null;
			node_new.right = null;
			node_new.token = token;

			// The side is chosen by comparing again with the parent; a null parent means the tree
			// was empty, and the new node becomes the root.
			if (node_new.parent != null)
			{
				compare = vtable.token_compare(node_new.parent.token, node_new.token);
				if (compare > 0)
				{
					node_new.parent.left = node_new;
				}
				else
				{
					node_new.parent.right = node_new;
				}
			}
			else
			{
				tree.root = node_new;
			}

			return node_new;
		}



		/// <summary>
		/// Advances diagonal k of the furthest-point array fp by one step and then along matching
		/// tokens. In fp, index 0 of position is the shorter list and index 1 the longer. idx maps
		/// them back, so every lcs_t created here has position[0] in the first list given to lcs
		/// and position[1] in the second.
		/// </summary>
		private static void snake(int k, ref snake_t[] fp, int idx)
		{
			position_t start0 = null, start1 = null;
			position_t position0, position1;
			lcs_t lcs_new;
			lcs_t lcs;

			/* Go along the longest x span. In case of a tie, take the lowest one */
			if (fp[k - 1].y + 1 > fp[k + 1].y)
			{
				// Coming from k-1 moves one token forward in the longer list, while coming from
				// k+1 moves one forward in the shorter list. Either way the chain of runs found so
				// far is inherited.
				start0 = fp[k - 1].position[0];
				start1 = fp[k - 1].position[1].next;
				lcs = fp[k - 1].lcs;
			}
			else
			{
				start0 = fp[k + 1].position[0].next;
				start1 = fp[k + 1].position[1];
				lcs = fp[k + 1].lcs;
			}
			position0 = start0;
			position1 = start1;

			/* Extend the LCS as far as possible.
				* At the end of the datasource SVN_EOF is returned, which is
				* != all other tokens so it is safe to go without end-of-file check. */
			if (position0.node != null && position1.node != null)
			{
				// Tokens match only when they share a node. Nothing is followed when either start
				// has no node, as at the end positions lcs inserts. Otherwise the walk stops at
				// the first mismatch or once either position passes the maxoffset of its list.
				while (position0.node == position1.node)
				{
					position0 = position0.next;
					position1 = position1.next;
					if (position0.offset > position0.maxoffset || position1.offset > position1.maxoffset) break;
				}
			}

			/* Allocate a new LCS part if x has advanced */
			if (position1 != start1)
			{
				lcs_new = new lcs_t();
				lcs_new.position[idx] = start0;
				lcs_new.position[Math.Abs(1 - idx)] = start1;
				// length is the number of tokens matched: if start1 has offset 3 and the walk
				// stops at offset 6, three tokens matched.
				lcs_new.length = position1.offset - start1.offset;
				/* Prepend the new lcs to the lcs subsequence list in the d
					path. We don't care about ordering at this point. */
				lcs_new.next = lcs;

				fp[k].lcs = lcs_new;
			}
			else
			{
				/* Reuse parent lcs if x hasn't advanced */
				/* It's not needed to waste memory by creating extra
					references to exactly the same list chain. */
				fp[k].lcs = lcs;
			}

			fp[k].position[0] = position0;
			fp[k].position[1] = position1;
			// y is the offset reached in the longer list, which is what the choice at the top of
			// this method compares.
			fp[k].y = position1.offset;
		}

		/// <summary>
		/// Reverses the singly linked lcs_t chain in place and returns the new head. snake builds
		/// chains newest-first, so reversal yields increasing offsets.
		/// </summary>
		private static lcs_t lcs_reverse(ref lcs_t lcs)
		{
			lcs_t sublcs = null, next;

			while (lcs != null)
			{
				next = lcs.next;
				lcs.next = sublcs;
				sublcs = lcs;
				lcs = next;
			}

			return sublcs;
		}

		/// <summary>
		/// Merges a common run into the next one when the run's tokens also occur directly before
		/// the next run in one list. It returns 1 when any merge happened, and lcs repeats the pass
		/// until nothing changes.
		/// </summary>
		private static int lcs_juggle(ref lcs_t lcsHead)
		{
			int juggled = 0;

			lcs_t lcs = lcsHead;
			while (lcs != null && lcs.next != null)
			{
				position_t position;

				lcs_t lcs_next = lcs.next;

				/* For an empty lcs it's not needed to check if it can be 'juggled' */
				if (lcs_next.length != 0)
				{
					// These are the gaps between the end of this run and the start of the next in
					// each list; the original index is the first list and the modified index the
					// second.
					int nOriginalOffsetDiff = (int)(lcs_next.position[(int)svn_diff_val_e.svn_diff_val_original].offset - lcs.position[(int)svn_diff_val_e.svn_diff_val_original].offset - (int)lcs.length);
					int nModifiedOffsetDiff = (int)(lcs_next.position[(int)svn_diff_val_e.svn_diff_val_modified].offset - lcs.position[(int)svn_diff_val_e.svn_diff_val_modified].offset - (int)lcs.length);

					/* Can't juggle two lcs' that are directly abutting.
						* Two possible cases: original before modified, or modified
						* before original.  Check both. */
					if ((nOriginalOffsetDiff != 0 || nModifiedOffsetDiff != 0) &&
						(nOriginalOffsetDiff <= 0 || nModifiedOffsetDiff <= 0))
					{
						// This is reached only when the gaps are not both zero and at least one is
						// zero or negative. i is 1 when the second list has a positive gap and 0
						// otherwise, and it picks the list in which to look for this run's tokens
						// directly before the next run.
						int i = (nModifiedOffsetDiff > 0) ? 1 : 0;

						position = lcs_next.position[i];
						for (int Loop = 0; Loop < (int)lcs.length; Loop++)
						{
							position = position.prev;
						}

						int j = 0;
						for (position_t position0 = lcs.position[i], position1 = position;
								j < (int)lcs.length; j++, position0 = position0.next, position1 = position1.next)
						{
							if (position0.node != position1.node)
							{
								break;
							}
						}

						// Example: first list A B, second A X A B, runs at (1,1) and (2,4), each
						// of length 1. The gaps are 0 and 2, so i is 1, and the window before
						// offset 4 in the second list is offset 3, which holds A. The first run
						// moves to (1,3) and absorbs the next, giving one run of length 2, and A X
						// is reported as the insertion instead of X A.
						if (j == lcs.length)
						{
							/* This lcs can be replaced by another which comes earlier, but contains the same sequence. */
							lcs.position[i] = position;

							/* Case where two lcs's are adjacent. */
							if (lcs_next.length > 0)
							{
								lcs.length += lcs_next.length;
								lcs.next = lcs_next.next;
								juggled = 1;
							}
							// The merged run is checked again against its new neighbour before the
							// loop moves on.
							continue;
						}
					}
				}

				lcs = lcs.next;
			}

			return juggled;
		}

		/// <summary>
		/// Returns the common runs of two tail-first rings as an lcs_t chain in increasing offset
		/// order. The chain ends with a zero-length run whose offsets are one past each list's last
		/// token, or 1 for an empty list. position[0] of every run refers to position_list1.
		/// </summary>
		private static lcs_t lcs(position_t position_list1, position_t position_list2)
		{
			int D, k;
			int[] m = new int[2];
			snake_t[] fp;
			int fpoffset;
			lcs_t lcs;
			position_t[] position = new position_t[2];
			node_t[] sentinel = new node_t[2];
			int idx;

			lcs = new lcs_t();
			lcs.position[0] = new position_t();
			lcs.position[0].offset = (position_list1 != null) ?
				position_list1.offset + 1 : 1;
			lcs.position[1] = new position_t();
			lcs.position[1].offset = (position_list2 != null) ?
				position_list2.offset + 1 : 1;
			lcs.length = 0;
			lcs.next = null;

			if (position_list1 == null || position_list2 == null)
				return lcs; /* One empty datasource */

			// Counts come from the tail and head offsets: a ring with offsets 1..5 gives 5 - 1 + 1
			// = 5.
			m[0] = position_list1.offset - position_list1.next.offset + 1;
			m[1] = position_list2.offset - position_list2.next.offset + 1;
			// idx is 1 when the first list is longer, so the search always runs with the shorter
			// list at index 0.
			idx = m[0] > m[1] ? 1 : 0;

			/* Since the 'snakes' array needs both D-1 (which might be -1) and D+1
				* items before and after, add space for two null bytes at the start
				* and end of the array.  The +3 comes from +1 to round up with the
				* division by sizeof, and +2 to leave space for the two null bytes.
				*/
			fp = new snake_t[m[0] + m[1] + 3];
			for (int i = 0; i < fp.Length; i++)
			{
				fp[i] = new snake_t();
			}

			// A temporary end position is spliced in after each tail, with an offset one past the
			// last token and a null node; the links are restored after the search.
			position[idx] = new position_t();
			position[idx].next = position_list1.next;
			position_list1.next = position[idx];
			position[idx].offset = position_list1.offset + 1;

			position[Math.Abs(1 - idx)] = new position_t();
			position[Math.Abs(1 - idx)].next = position_list2.next;
			position_list2.next = position[Math.Abs(1 - idx)];
			position[Math.Abs(1 - idx)].offset = position_list2.offset + 1;

			position[0].node = sentinel[0];
			position[1].node = sentinel[1];

			// D is the length difference and is never negative. fpoffset makes fp index fpoffset
			// stand for diagonal 0: for lengths 3 and 5, D is 2, fpoffset is 4 and fp has 11
			// entries. The seed just below it points at the shorter list's head and the longer
			// list's end position, so one step on the longer list from it reaches that list's
			// head.
			D = m[Math.Abs(1 - idx)] - m[idx];
			fpoffset = m[idx] + 1;

			fp[fpoffset - 1] = new snake_t();
			fp[fpoffset - 1].position[0] = position[0].next;
			fp[fpoffset - 1].position[1] = position[1];
			k = 0;
			do
			{
				// Each pass widens the band by one. Diagonals below the target are extended
				// upward, those above it downward, and the last call of each pass is on the target
				// diagonal fpoffset + D.
				for (int i = fpoffset - k; i < fpoffset + D; i++)
				{
					snake(i, ref fp, idx);
				}
				for (int i = D + fpoffset + k; i >= fpoffset + D; i--)
				{
					snake(i, ref fp, idx);
				}
				k++;
			} while (fp[D + fpoffset].position[1] != position[1]);

			// The terminator built above is prepended to the newest-first chain, so after reversal
			// it comes last.
			lcs.next = fp[D + fpoffset].lcs;
			lcs = lcs_reverse(ref lcs);

			// Removes the temporary end positions by relinking each tail to its head.
			position_list1.next = position[idx].next;
			position_list2.next = position[Math.Abs(1 - idx)].next;

			while (lcs_juggle(ref lcs) > 0) ;

			return lcs;
		}

		/** Perform a three-way diff on @a original, @a modified and @a latest, setting
		 @a *diff to the result. */
		private static void svn_diff3(
			ref svn_diff_t diff,
			svn_diff_fns_t vtable,
			out Encoding enc,
			out int nEncodingIndex)
		{
			// All three datasources are tokenized into one tree, so equal lines in any of them
			// share a node.
			tree_t tree = new tree_t();
			position_t[] position_list = new position_t[3];

			diff = null;

			get_tokens(ref position_list[(int)svn_diff_datasource_e.svn_diff_datasource_original],
				ref tree, vtable,
				svn_diff_datasource_e.svn_diff_datasource_original);
			get_tokens(ref position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
				ref tree, vtable,
				svn_diff_datasource_e.svn_diff_datasource_modified);
			get_tokens(ref position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest],
				ref tree, vtable,
				svn_diff_datasource_e.svn_diff_datasource_latest);

			nEncodingIndex = -1;
			// The encoding is chosen after all three sources have been read and is returned for
			// writing the merged output.
			enc = vtable.ComputeBestEncoding(out nEncodingIndex);
			// lcs compares only node references, not the tokens themselves.
			vtable.file_token_discard_all();

			// Both LCS passes use the original as the first list, which lets svn_diff3__diff3 line
			// up modified and latest through original offsets.
			lcs_t lcs_om = lcs(position_list[(int)svn_diff_datasource_e.svn_diff_datasource_original], position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified]);
			lcs_t lcs_ol = lcs(position_list[(int)svn_diff_datasource_e.svn_diff_datasource_original], position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest]);

			diff = svn_diff3__diff3(lcs_om, lcs_ol, 1, 1, 1, position_list);
		}

		/// <summary>
		/// Builds the three-way hunk list by walking lcs_om and lcs_ol together along original
		/// offsets. Each step finds the next original offset where both chains agree with the
		/// original, emits a change hunk for what lies between the previous common block and that
		/// point, then emits the common block. original_start, modified_start and latest_start are
		/// 1-based offsets of the first token not yet covered.
		/// </summary>
		public static svn_diff_t svn_diff3__diff3(
			lcs_t lcs_om, lcs_t lcs_ol,
			int original_start, int modified_start, int latest_start,
			position_t[] position_list)
		{
			svn_diff_t diff = null;
			svn_diff_t diff_last = null;
			int m, n, k;
			bool only_diff_modified, only_diff_latest;

			position_t[] position = new position_t[2];
			position[0] = new position_t();
			position[1] = new position_t();


			// The modified and latest rings get an extra end position after their tail, and the
			// list pointer moves to their head so resolve_conflict can walk forward from it. An
			// empty source gets a lone position at offset 1.
			if (position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified] != null)
			{
				int maxoffset = position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified].maxoffset;
				position[0].next = position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified].next;
				position[0].offset = position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified].offset + 1;
				position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified].next = position[0];
				position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = position[0].next;
			}
			else
			{
				position[0].offset = 1;
				position[0].next = null;
				position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = position[0];
				position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified].maxoffset = 1;
			}

			if (position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest] != null)
			{
				int maxoffset = position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest].maxoffset;
				position[1].next = position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest].next;
				position[1].offset = position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest].offset + 1;
				position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest].next = position[1];
				position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = position[1].next;
			}
			else
			{
				position[1].offset = 1;
				position[1].next = null;
				position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = position[1];
				position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest].maxoffset = 1;
			}

			while (true)
			{
				int original_current;

				// The run that starts later in the original sets original_current, and the other
				// chain is advanced until its run reaches that offset.
				if (lcs_om.position[(int)svn_diff_val_e.svn_diff_val_original].offset > lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_original].offset)
				{
					original_current = (int)lcs_om.position[(int)svn_diff_val_e.svn_diff_val_original].offset;

					while (lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_original].offset + lcs_ol.length < original_current)
					{
						lcs_ol = lcs_ol.next;
					}

					// A zero-length run is a chain's terminator. When the leading chain has ended
					// and the other run ends exactly at original_current, that run is skipped if
					// its end in its second list does not meet the next run's start.
					if (lcs_om.length == 0 &&
						lcs_ol.length > 0 &&
						(lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_original].offset + lcs_ol.length) == original_current &&
						(lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_modified].offset + lcs_ol.length) != lcs_ol.next.position[(int)svn_diff_val_e.svn_diff_val_modified].offset)
					{
						lcs_ol = lcs_ol.next;
					}

					// If the other chain now starts past original_current, the loop repeats with
					// that chain leading.
					if (lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_original].offset > original_current)
						continue;
				}
				else
				{
					original_current = (int)lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_original].offset;

					while (lcs_om.position[(int)svn_diff_val_e.svn_diff_val_original].offset + lcs_om.length < original_current)
					{
						lcs_om = lcs_om.next;
					}

					if (lcs_ol.length == 0 &&
						lcs_om.length > 0 &&
						(lcs_om.position[(int)svn_diff_val_e.svn_diff_val_original].offset + lcs_om.length) == original_current &&
						(lcs_om.position[(int)svn_diff_val_e.svn_diff_val_modified].offset + lcs_om.length) != lcs_om.next.position[(int)svn_diff_val_e.svn_diff_val_modified].offset)
					{
						lcs_om = lcs_om.next;
					}

					if (lcs_om.position[(int)svn_diff_val_e.svn_diff_val_original].offset > original_current)
						continue;
				}

				// Projects original_current into the other lists through each run: a run at
				// original 5 and modified 8 maps original 6 to 8 + (6 - 5) = 9.
				int modified_current = (int)(lcs_om.position[(int)svn_diff_val_e.svn_diff_val_modified].offset + (original_current - lcs_om.position[(int)svn_diff_val_e.svn_diff_val_original].offset));
				int latest_current = (int)(lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_modified].offset + (original_current - lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_original].offset));

				// A chain whose run starts past the current start in either list has a gap,
				// meaning that side changed text before this point.
				only_diff_modified =
					lcs_om.position[(int)svn_diff_val_e.svn_diff_val_original].offset - original_start > 0 ||
					lcs_om.position[(int)svn_diff_val_e.svn_diff_val_modified].offset - modified_start > 0;
				only_diff_latest =
					lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_original].offset - original_start > 0 ||
					lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_modified].offset - latest_start > 0;

				if (only_diff_modified || only_diff_latest)
				{
					m = (int)(modified_current - modified_start);
					n = (int)(latest_current - latest_start);

					svn_diff_t unstable = new svn_diff_t();
					unstable.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original] = (int)(original_start - 1);
					unstable.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original] = (int)(original_current - original_start);
					unstable.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = (int)(modified_start - 1);
					unstable.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = m;
					unstable.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = (int)(latest_start - 1);
					unstable.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = n;
					unstable.resolved_diff = null;

					// When both sides changed the same original range, resolve_conflict decides
					// whether the changes are identical or a real conflict.
					if (only_diff_modified == true && only_diff_latest == true)
					{
						resolve_conflict(ref unstable,
							ref position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified],
							ref position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest]);
					}
					else
					{
						if (only_diff_modified)
							unstable.type = type_e.type_diff_modified;
						else
							unstable.type = type_e.type_diff_latest;
					}

					if (diff == null)
					{
						diff = diff_last = unstable;
					}
					else
					{
						diff_last.next = unstable;
						diff_last = unstable;
					}
				}

				// The stop on a terminator comes after the change hunk is emitted, so trailing
				// edits are still recorded.
				if (lcs_om.length == 0 || lcs_ol.length == 0)
					break;

				/* Find how much is common */
				m = (int)(lcs_om.length - (original_current - lcs_om.position[(int)svn_diff_val_e.svn_diff_val_original].offset));
				n = (int)(lcs_ol.length - (original_current - lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_original].offset));
				k = (m < n) ? m : n;

				svn_diff_t common_block = new svn_diff_t();
				common_block.type = type_e.type_common;
				common_block.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original] = (int)(original_current - 1);
				common_block.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original] = k;
				common_block.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = (int)(modified_current - 1);
				common_block.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = k;
				common_block.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = (int)(latest_current - 1);
				common_block.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = k;
				common_block.resolved_diff = null;


				if (diff == null)
				{
					diff = diff_last = common_block;
				}
				else
				{
					diff_last.next = common_block;
					diff_last = common_block;
				}

				// The next uncovered token in each list is the one right after the common block.
				original_start = original_current + k;
				modified_start = modified_current + k;
				latest_start = latest_current + k;

				/* Update the position objects pointers in the d path structures */
				if (position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified].offset < lcs_om.position[(int)svn_diff_datasource_e.svn_diff_datasource_modified].offset)
					position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = lcs_om.position[(int)svn_diff_datasource_e.svn_diff_datasource_modified];
				if (position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest].offset < lcs_ol.position[(int)svn_diff_datasource_e.svn_diff_datasource_modified].offset)
					position_list[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = lcs_ol.position[(int)svn_diff_datasource_e.svn_diff_datasource_modified];

				// Each chain moves past runs that end at or before original_start; a terminator is
				// never passed.
				while (original_start >= lcs_om.position[(int)svn_diff_val_e.svn_diff_val_original].offset + lcs_om.length && lcs_om.length > 0)
				{
					lcs_om = lcs_om.next;
				}
				while (original_start >= lcs_ol.position[(int)svn_diff_val_e.svn_diff_val_original].offset + lcs_ol.length && lcs_ol.length > 0)
				{
					lcs_ol = lcs_ol.next;
				}
			}

			diff_last = null;

			return diff;
		}




		/// <summary>
		/// Splits a hunk where modified and latest both changed the same original range. If both
		/// changed to identical text, the hunk becomes type_diff_common. Otherwise it becomes
		/// type_conflict, and resolved_diff gets a sub-list of type_diff_common runs where the two
		/// sides agree and type_conflict runs where they differ. position_list1 and position_list2
		/// are cursors into the modified and latest lists and are left just after the hunk.
		/// </summary>
		public static void resolve_conflict(
			ref svn_diff_t hunk,
			ref position_t position_list1,
			ref position_t position_list2
			)
		{
			int offset1 = (int)hunk.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified] + 1;
			int offset2 = (int)hunk.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest] + 1;
			int shortest;

			int length1 = (int)hunk.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified];
			int length2 = (int)hunk.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest];

			position_t[] position = new position_t[2];
			position_t[] position_end = new position_t[2];
			lcs_t lcs_list = null;
			lcs_t lcs_end = lcs_list;
			svn_diff_t diff_last = null;

			position[0] = position_list1;
			position[1] = position_list2;
			// Cursors only move forward, so they must not already be past the hunk start.
			while (position[0].offset < offset1)
			{
				position[0] = position[0].next;
			}
			while (position[1].offset < offset2)
			{
				position[1] = position[1].next;
			}


			position_end[0] = position[0];
			position_end[1] = position[1];

			shortest = (length1 < length2) ? length1 : length2;
			// Counts a common prefix of up to the shorter length.
			while (shortest > 0 && position_end[0].node == position_end[1].node)
			{
				position_end[0] = position_end[0].next;
				position_end[1] = position_end[1].next;
				shortest--;
			}

			// Equal lengths with every compared token matching means both sides made the same
			// change.
			if (shortest == 0 && length1 == length2)
			{
				hunk.type = type_e.type_diff_common;
				hunk.resolved_diff = null;
				position_list1 = position_end[0];
				position_list2 = position_end[1];

				return;
			}

			hunk.type = type_e.type_conflict;
			// shortest becomes the prefix length: for lengths 3 and 3 where only the first token
			// matches, the loop left 2, so the prefix is 3 - 2 = 1.
			shortest = ((length1 < length2) ? length1 : length2) - shortest;

			// The common prefix becomes the first run of the sub-list.
			if (shortest > 0)
			{
				lcs_t lcs_1 = new lcs_t();
				lcs_1.next = null;
				lcs_1.position[0] = position[0];
				lcs_1.position[1] = position[1];
				lcs_1.length = shortest;

				if (lcs_list == null)
				{
					lcs_list = lcs_1;
					lcs_end = lcs_1;
				}
				else
				{
					lcs_end.next = lcs_1;
					lcs_end = lcs_1;
				}
			}

			length1 -= shortest;
			length2 -= shortest;

			offset1 = (int)position[0].offset;
			offset2 = (int)position[1].offset;

			position[0] = position_end[0];
			position[1] = position_end[1];

			// For a side with nothing left after the prefix, the cursor moves past the hunk and
			// lcs gets null for that side.
			if (length1 == 0)
			{
				position_list1 = position_end[0];
				position_end[0] = null;
			}
			else
			{
				// Otherwise the walk stops on the last token of the remainder and the cursor is
				// set one past it. The last token is then linked back to the first, so the
				// remainder forms the tail-first ring lcs expects.
				while ((length1 = length1 - 1) > 0)
				{
					position_end[0] = position_end[0].next;
				}

				position_list1 = position_end[0].next;
				position_end[0].next = position[0];
			}

			if (length2 == 0)
			{
				position_list2 = position_end[1];
				position_end[1] = null;
			}
			else
			{
				while ((length2 = length2 - 1) > 0)
				{
					position_end[1] = position_end[1].next;
				}

				position_list2 = position_end[1].next;
				position_end[1].next = position[1];
			}

			// When lcs restores the tail links, each remainder's tail keeps pointing at the
			// remainder's first position.
			lcs_end = lcs(position_end[0], position_end[1]);

			// An empty side gives a run at offset 1 from lcs; it is moved to the cursor so the gap
			// arithmetic below sees the end of the hunk.
			if (lcs_end.position[0].offset == 1)
				lcs_end.position[0] = position_list1;
			if (lcs_end.position[1].offset == 1)
				lcs_end.position[1] = position_list2;

			length1 = hunk.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified];
			length2 = hunk.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest];

			// The prefix run, when there is one, is joined in front of the remainder's runs.
			if (lcs_list == null)
				lcs_list = lcs_end;
			else
				lcs_list.next = lcs_end;
			// Example: modified A B C against latest A X C gives the runs A and C, so the sub-list
			// is common A, then conflict B against X, then common C.
			while (true)
			{
				// A gap before the next run on either side becomes a conflict sub-hunk. Each
				// sub-hunk repeats the whole hunk's original range, since only modified and latest
				// are split.
				if (offset1 < lcs_list.position[(int)svn_diff_val_e.svn_diff_val_original].offset ||
				offset2 < lcs_list.position[(int)svn_diff_val_e.svn_diff_val_modified].offset)
				{
					svn_diff_t unstable = new svn_diff_t();
					unstable.type = type_e.type_conflict;
					unstable.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original] = hunk.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original];
					unstable.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original] = hunk.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original];
					unstable.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = offset1 - 1;
					unstable.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = (int)(lcs_list.position[(int)svn_diff_val_e.svn_diff_val_original].offset - offset1);
					unstable.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = offset2 - 1;
					unstable.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = (int)(lcs_list.position[(int)svn_diff_val_e.svn_diff_val_modified].offset - offset2);

					if (hunk.resolved_diff == null)
					{
						hunk.resolved_diff = unstable;
						diff_last = unstable;
					}
					else
					{
						diff_last.next = unstable;
						diff_last = unstable;
					}
				}

				// The zero-length terminator ends the sub-list once the gap before it, if any, is
				// recorded.
				if (lcs_list.length == 0)
					return;

				offset1 = (int)lcs_list.position[(int)svn_diff_val_e.svn_diff_val_original].offset;
				offset2 = (int)lcs_list.position[(int)svn_diff_val_e.svn_diff_val_modified].offset;

				// Agreeing runs become type_diff_common sub-hunks of the same length on both
				// sides.
				svn_diff_t resolved = new svn_diff_t();
				resolved.type = type_e.type_diff_common;
				resolved.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original] = hunk.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original];
				resolved.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original] = hunk.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original];
				resolved.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = offset1 - 1;
				resolved.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = lcs_list.length;
				resolved.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = offset2 - 1;
				resolved.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = lcs_list.length;

				if (hunk.resolved_diff == null)
				{
					hunk.resolved_diff = resolved;
					diff_last = resolved;
				}
				else
				{
					diff_last.next = resolved;
					diff_last = resolved;
				}
				offset1 = (offset1 + lcs_list.length);
				offset2 = (offset2 + lcs_list.length);

				lcs_list = lcs_list.next;
			}
		}


		/// <summary>
		/// Returns null for null or empty input. CRLF pairs first become a single LF, then the text
		/// is split at every CR or LF. A lone CR therefore also ends a line, and a trailing break
		/// yields a last empty entry: a CRLF b LF gives "a", "b" and "".
		/// </summary>
		public static string[] GetLinesFromString(string s)
		{
			string[] a = null;
			if (!string.IsNullOrEmpty(s))
			{
				string s1 = s.Replace("\r\n", "\n");
				a = s1.Split("\r\n".ToCharArray());
			}

			return a;
		}



		/// <summary>
		/// Two-way diff of two files using the same tokenize, tree and lcs steps as svn_diff3;
		/// bWantCommonNodes controls whether unchanged runs appear in the result.
		/// </summary>
		public static void svn_diff_file(
			ref svn_diff_t diff,
			string original,
			string modified,
			bool bWantCommonNodes)
		{
			file_baton_t file_baton = new file_baton_t();
			svn_diff_fns_t vtable;

			file_baton.path[(int)svn_diff_datasource_e.svn_diff_datasource_original] = original;
			file_baton.path[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = modified;
			vtable = new svn_diff_fns_t(file_baton);

			tree_t tree = new tree_t();
			position_t[] position_list = new position_t[2];

			get_tokens(ref position_list[(int)svn_diff_datasource_e.svn_diff_datasource_original], ref tree, vtable,
				svn_diff_datasource_e.svn_diff_datasource_original);

			get_tokens(ref position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified], ref tree, vtable,
				svn_diff_datasource_e.svn_diff_datasource_modified);


			vtable.file_token_discard_all();

			lcs_t lcs_list = lcs(position_list[(int)svn_diff_datasource_e.svn_diff_datasource_original], position_list[(int)svn_diff_datasource_e.svn_diff_datasource_modified]);

			diff = svn_diff__diff(lcs_list, 1, 1, bWantCommonNodes, position_list);
		}

		/// <summary>
		/// Same as svn_diff_file but for line arrays, which reach the datasources through
		/// datasource_set_lines.
		/// </summary>
		public static void svn_diff_strings(
			string[] original_lines,
			string[] modified_lines,
			bool want_common_nodes,
			out svn_diff_t diff)
		{
			file_baton_t file_baton = new file_baton_t();
			svn_diff_fns_t vtable = new svn_diff_fns_t(file_baton);

			tree_t tree = new tree_t();
			position_t[] position_list = new position_t[2];

			get_tokens_from_stringarray(svn_diff_datasource_e.svn_diff_datasource_original, original_lines, vtable, ref tree, out position_list[0]);
			get_tokens_from_stringarray(svn_diff_datasource_e.svn_diff_datasource_modified, modified_lines, vtable, ref tree, out position_list[1]);

			vtable.file_token_discard_all();
			lcs_t lcs_list = lcs(position_list[0], position_list[1]);

			diff = svn_diff__diff(lcs_list, 1, 1, want_common_nodes, position_list);
		}

		/// <summary>
		/// Turns an lcs chain into a two-way hunk list. Each gap before a run becomes a
		/// type_diff_modified hunk, and each run becomes a type_common hunk when want_common is
		/// true. The latest fields of every hunk are zero.
		/// </summary>
		private static svn_diff_t svn_diff__diff(
			lcs_t lcs,
			int original_start,
			int modified_start,
			bool want_common,
			position_t[] position_list)
		{
			svn_diff_t diff = null;
			svn_diff_t diff_last = null;

			while (true)
			{
				// Example: with starts 1 and 1 and a run at original 4, modified 3, the change
				// hunk has m_start 0 and lengths 3 and 2.
				if (original_start < lcs.position[0].offset ||
				modified_start < lcs.position[1].offset)
				{
					svn_diff_t different_block = new svn_diff_t();
					different_block.type = type_e.type_diff_modified;
					different_block.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original] = (int)(original_start - 1);
					different_block.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original] = (int)(lcs.position[0].offset - original_start);
					different_block.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = (int)(modified_start - 1);
					different_block.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = (int)(lcs.position[1].offset - modified_start);
					different_block.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = 0;
					different_block.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = 0;

					if (diff == null)
					{
						diff = different_block;
					}
					else
					{
						diff_last.next = different_block;
					}
					diff_last = different_block;
				}

				// The terminator ends the list after the gap before it is emitted, so trailing
				// insertions or deletions are kept.
				if (lcs.length == 0)
					break;

				original_start = lcs.position[0].offset;
				modified_start = lcs.position[1].offset;

				if (want_common == true)
				{
					svn_diff_t common_block = new svn_diff_t();
					common_block.type = type_e.type_common;
					common_block.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_original] = (int)(original_start - 1);
					common_block.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_original] = (int)lcs.length;
					common_block.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = (int)(modified_start - 1);
					common_block.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_modified] = (int)lcs.length;
					common_block.m_start[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = 0;
					common_block.m_length[(int)svn_diff_datasource_e.svn_diff_datasource_latest] = 0;

					if (diff == null)
					{
						diff = common_block;
					}
					else
					{
						diff_last.next = common_block;
					}
					diff_last = common_block;
				}

				// The starts move past the run whether or not a common hunk was emitted for it.
				original_start += lcs.length;
				modified_start += lcs.length;

				lcs = lcs.next;
			}

			return diff;
		}


	}

	#endregion
}
