/*
 * Adapts a file_baton_t to the callbacks of a line diff. Each datasource is loaded into the baton,
 * either from its file or from supplied lines, and is then consumed one line-token at a time
 * through a per-source cursor. Tokens are compared by length first and text second, and a
 * discarded token object is refilled on the next request. All state lives in the shared baton, so
 * a source must be opened or set before its tokens are read.
 */
namespace VaultLib
{
    using System;
    using System.Text;

    public class svn_diff_fns_t
    {
        file_baton_t _baton;

        public svn_diff_fns_t(file_baton_t baton)
        {
            _baton = baton;
        }

        public void datasource_open(svn_diff_datasource_e datasource)
        {
            // The enum value is the slot index. An empty file stores a null buffer with both
            // cursors at 0, so token reads end at once.
            int loop = (int)datasource;
            string[] file_lines = file_baton_t.GetLines(_baton.path[loop], out _baton.enc[loop], out _baton.lastfilechariseol[loop]);
            if (file_lines.Length > 0)
            {
                _baton.buffer[loop] = file_lines;
                _baton.curp[loop] = 0;
                _baton.endp[loop] = _baton.buffer[loop].LongLength;
            }
            else
            {
                _baton.buffer[loop] = null;
                _baton.curp[loop] = 0;
                _baton.endp[loop] = 0;
            }
        }

        /// <summary>
        /// Resets the slot the same way as datasource_open, but with supplied lines; null or empty
        /// input counts as an empty source.
        /// </summary>
        public void datasource_set_lines(svn_diff_datasource_e datasource, string[] lines)
        {
            int loop = (int)datasource;
            if (lines != null && lines.Length > 0)
            {
                _baton.buffer[loop] = lines;
                _baton.curp[loop] = 0;
                _baton.endp[loop] = _baton.buffer[loop].LongLength;
            }
            else
            {
                _baton.buffer[loop] = null;
                _baton.curp[loop] = 0;
                _baton.endp[loop] = 0;
            }
        }

        public void file_token_discard(Object token)
        {
            // Reuse is turned on only when the discarded object is the one last handed out.
            _baton.reuse_token = (_baton.token == token);
        }

        public void file_token_discard_all()
        {
            _baton = null;
        }

        public void datasource_get_next_token(ref file_token_t token, svn_diff_datasource_e datasource)
        {
            token = null;

            file_token_t file_token;

            int loop = (int)datasource;

            long curp = _baton.curp[loop];
            long endp = _baton.endp[loop];
            // At the end of a source the caller gets null.
            if (curp == endp)
                return;

            if (_baton.reuse_token == false)
            {
                file_token = new file_token_t();
                _baton.token = file_token;
            }
            else
            {
                file_token = _baton.token;
                _baton.reuse_token = false;
            }

            file_token.length = 0;

            // Trailing CR and LF are trimmed, so lines supplied with terminators compare equal to
            // lines read without them.
            char[] trimcs = { '\r', '\n' };
            string s = _baton.buffer[loop][curp].TrimEnd(trimcs);
            file_token.line = s;
            file_token.length = s.Length;
            _baton.curp[loop]++;
            token = file_token;
            file_token.line = s;
        }

        private int MyMin(int a, int b)
        {
            if (a < b)
                return a;
            else
                return b;
        }

        /// <summary>
        /// Lengths decide first: "abc" against "abcd" gives -1 whatever the text. Only equal
        /// lengths fall through to String.Compare, which uses the current culture's ordering.
        /// </summary>
        public int token_compare(Object token1, Object token2)
        {
            file_token_t ft1 = (file_token_t)token1;
            file_token_t ft2 = (file_token_t)token2;

            int match_length = MyMin(ft1.length, ft2.length);
            int result = String.Compare(ft1.line, ft2.line);
            if (ft1.length == ft2.length)
                return result;
            else if (ft1.length < ft2.length)
                return -1;
            else
                return 1;
        }

        /// <summary>
        /// True only when every bit of mask is set in val: val 0b1011 gives true with mask 0b0011
        /// and false with mask 0b0110.
        /// </summary>
        bool options_setp(ulong val, ulong mask)
        {
            return ((val & mask) == mask);
        }

        /// <summary>
        /// Delegates to the baton, which chooses from the encodings that datasource_open detected.
        /// </summary>
        public System.Text.Encoding ComputeBestEncoding(out int nEncodingIndex)
        {
            return _baton.ComputeBestEncoding(out nEncodingIndex);
        }
    }
}
