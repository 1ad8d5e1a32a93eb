/*
 * Splits text into lines and wraps long lines for HTML output. LineReader is a cursor over a
 * string that returns one line at a time as a TextSegment, treating \n, \r\n and a lone \r as line
 * breaks. WrappingLineReader builds on it and cuts each line into pieces that fit a maximum width,
 * breaking after the last whitespace or punctuation character in reach, and reports through
 * IsLineBreak whether the next piece starts a new output line. HtmlTextFormatter drives these
 * readers to write lines joined by <br>, a preformatted block inside <xmp>, or wrapped text
 * indented with &nbsp;. Both readers are mutable structs, so they are kept in local variables; a
 * copy would not share the cursor.
 */
using System;
using System.Text;
using System.Web.UI;
using Devart.SytaTor;
using Devart.SytaTor.LanguageService;
using System.Drawing.Drawing2D;
using System.Linq;
using Devart.SytaTor.Documenter.Html;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.Documenter.Integration;

namespace mK
{
    #region HtmlWriter

    /// <summary>
    /// A range within a string, given as a start index and a length in characters; it holds no
    /// reference to the string itself.
    /// </summary>
    internal struct TextSegment
    {
        public int Start;
        public int Length;

        public TextSegment(int start, int length)
        {
            Start = start;
            Length = length;
        }
    }

    /// <summary>
    /// currentLength is the column already used when the next piece starts and restLength is the
    /// starting column of continuation lines. segmentStart, segmentEnd and remaining track the
    /// unwritten tail of a line that is being split.
    /// </summary>
    internal struct WrappingLineReader
    {
        private readonly int restLength;
        private readonly int maxLineLength;

        private int segmentStart;
        private int segmentEnd;
        private int remaining;

        private int currentLength;
        private LineReader lineReader;

        public WrappingLineReader(int firstLineLength, int restLineLength, int maxLength)
        {
            currentLength = firstLineLength;
            restLength = restLineLength;
            maxLineLength = maxLength;

            segmentStart = segmentEnd = remaining = 0;
            lineBreak = false;
            lineReader = new LineReader();
        }

        private bool lineBreak;

        public bool IsLineBreak()
        {
            return lineBreak;
        }

        void SetLineBreak(bool b)
        {
            lineBreak = b;
        }

        public bool HasMore(string text)
        {
            return remaining > 0 || lineReader.HasMore(text);
        }

        /// <summary>
        /// A tail longer than the maximum is cut again, and a tail that fits is returned whole.
        /// Otherwise a new line is read, and if currentLength plus its length exceeds the maximum,
        /// it is cut at a break character.
        /// </summary>
        public TextSegment Next(string text)
        {
            if (remaining > maxLineLength)
            {
                // dummy starts as the number of columns left on the line. The backward scan
                // shortens it so the piece ends just after a whitespace or punctuation character,
                // and leaves it at the full width when none is found.
                int dummy = maxLineLength - currentLength;

                for (int i = segmentStart + dummy; i >= segmentStart; --i)
                {
                    char c = text[i];
                    if (Char.IsWhiteSpace(c) || Char.IsPunctuation(c))
                    {
                        dummy = i + 1 - segmentStart;
                        break;
                    }
                }

                var result = new TextSegment(segmentStart, dummy);
                segmentStart += dummy;
                remaining = segmentEnd - segmentStart;
                if (remaining > 0)
                {
                    currentLength = restLength;
                    SetLineBreak(true);
                }
                else
                {
                    SetLineBreak(false);
                }
                return result;
            }

            if (remaining > 0)
            {
                var result = new TextSegment(segmentStart, remaining);
                // After a tail, the column becomes its length plus the indent plus one for the
                // separator the caller writes next. lineBreak is false, so the caller joins the
                // next piece with a space rather than a break.
                currentLength = remaining + restLength + 1;
                remaining = 0;
                SetLineBreak(false);
                return result;
            }

            // Calling Next after HasMore has returned false throws InvalidOperationException.
            if (!lineReader.HasMore(text))
            {
                throw new InvalidOperationException();
            }

            var lex = lineReader.ReadLine(text);
            SetLineBreak(true);

            if (currentLength + lex.Length > maxLineLength)
            {
                segmentStart = lex.Start;
                segmentEnd = lex.Start + lex.Length;
                int dummy = maxLineLength - currentLength;
                // With no room left on the current line, an empty segment is returned and the
                // whole line becomes the tail for the next call, which starts at restLength.
                if (dummy <= 0)
                {
                    remaining = segmentEnd - segmentStart;
                    currentLength = restLength;
                    return default(TextSegment);
                }

                // Example with a maximum of 10, currentLength 0 and the line "hello world foo":
                // dummy is 10, and the scan stops at the space at index 5, giving the piece (0,6)
                // "hello " with a tail of 9 characters.
                for (int i = segmentStart + dummy; i >= segmentStart; --i)
                {
                    char c = text[i];
                    if (Char.IsWhiteSpace(c) || Char.IsPunctuation(c))
                    {
                        dummy = i + 1 - segmentStart;
                        break;
                    }
                }
                lex = new TextSegment(segmentStart, dummy);
                segmentStart += dummy;
                remaining = segmentEnd - segmentStart;
                currentLength = restLength;
                return lex;
            }

            // A line that fits is returned whole, and the next piece starts at restLength.
            currentLength = restLength;
            return lex;
        }
    }

    internal struct LineReader
    {
        private int position;

        public int GetPosition()
        {
            return position;
        }

        void SetPosition(int value)
        {
            position = value;
        }

        public bool HasMore(string text)
        {
            return GetPosition() < text.Length;
        }

        /// <summary>
        /// Returns the line at the cursor without its terminator and moves past the terminator;
        /// "a\r\nb", for example, yields (0,1) and then (3,1). Throws when the cursor is already at
        /// the end.
        /// </summary>
        public TextSegment ReadLine(string text)
        {
            int size = text.Length;
            while (GetPosition() < size)
            {
                int beginLexem = GetPosition();
                int index = GetPosition();

                do
                {
                    char c = text[index];
                    if (c == '\n')
                    {
                        SetPosition(index + 1);
                        return new TextSegment(beginLexem, index - beginLexem);
                    }

                    if (c == '\r')
                    {
                        if (index < size - 1 && text[index + 1] == '\n')
                            SetPosition(index + 2);
                        else
                            SetPosition(index + 1);

                        return new TextSegment(beginLexem, index - beginLexem);
                    }
                }
                while (++index < size);

                // Reached when the text ends without a terminator, so the last line runs to the
                // end of the string.
                if (index == size)
                {
                    SetPosition(size);
                    return new TextSegment(beginLexem, size - beginLexem);
                }
            }
            throw new InvalidOperationException();
        }
    }

    internal static class HtmlTextFormatter
    {
        /// <summary>
        /// Separates lines with &lt;br&gt; and adds none after the last line; the text is written
        /// without HTML encoding.
        /// </summary>
        public static void WriteLines(string text, HtmlTextWriter writer)
        {
            var reader = new LineReader();
            if (!reader.HasMore(text))
                return;

            var lex = reader.ReadLine(text);
            writer.Write(text.Substring(lex.Start, lex.Length));

            while (reader.HasMore(text))
            {
                writer.WriteBreak();
                lex = reader.ReadLine(text);
                writer.Write(text.Substring(lex.Start, lex.Length));
            }
        }

        /// <summary>
        /// maxLength must be above zero for the reduction loop to end. The indent is reduced modulo
        /// maxLength, so 25 with a maximum of 10 becomes 5. Output goes inside &lt;xmp&gt; and uses
        /// real spaces and newlines.
        /// </summary>
        public static void WritePreformatted(string text, System.Web.UI.HtmlTextWriter writer, int indentSize, int maxLength)
        {
            while (indentSize >= maxLength)
                indentSize -= maxLength;
            var reader = new WrappingLineReader(indentSize, indentSize, maxLength);
            if (!reader.HasMore(text))
                return;

            writer.Write("<xmp>");
            var sb = new StringBuilder();
            sb.Append(' ', indentSize);

            var lex = reader.Next(text);
            sb.Append(text.Substring(lex.Start, lex.Length));

            while (reader.HasMore(text))
            {
                // A piece that starts a new line is preceded by a newline and the indent; other
                // pieces are joined by a single space.
                if (reader.IsLineBreak())
                {
                    NewLine(sb, indentSize);
                }
                else
                {
                    sb.Append(' ');
                }
                lex = reader.Next(text);
                sb.Append(text.Substring(lex.Start, lex.Length));
            }

            writer.Write(sb.ToString());
            writer.Write("</xmp>");
        }

        /// <summary>
        /// Writes straight to HTML: the first line starts at column spaceSize + indentSize, and
        /// continuation lines begin with &lt;br&gt; followed by &amp;nbsp; indentation. Text is
        /// written as given, and HtmlScriptBuilder encodes it before calling this method.
        /// </summary>
        public static void WriteWrapped(string text, System.Web.UI.HtmlTextWriter writer, int indentSize, int spaceSize, int maxLength)
        {
            while (indentSize >= maxLength)
                indentSize -= maxLength;

            var reader = new WrappingLineReader(spaceSize + indentSize, indentSize, maxLength);
            if (!reader.HasMore(text))
                return;

            var lex = reader.Next(text);
            writer.Write(text.Substring(lex.Start, lex.Length));

            while (reader.HasMore(text))
            {
                if (reader.IsLineBreak())
                {
                    NewLine(writer, indentSize);
                }
                else
                {
                    writer.Write("&nbsp;");
                }
                lex = reader.Next(text);
                writer.Write(text.Substring(lex.Start, lex.Length));
            }
        }

        private static void NewLine(StringBuilder sb, int indentSize)
        {
            sb.AppendLine();
            for (int i = 0; i < indentSize; ++i)
            {
                sb.Append(' ');
            }
        }

        /// <summary>
        /// Writes a &lt;br&gt; followed by one &amp;nbsp; per indent column, so the browser does
        /// not collapse the indentation.
        /// </summary>
        private static void NewLine(HtmlTextWriter writer, int indentSize)
        {
            writer.WriteBreak();

            if (indentSize > 0)
            {
                for (int i = 0; i < indentSize; ++i)
                {
                    writer.Write("&nbsp;");
                }
            }
        }
    }
    #endregion
}
