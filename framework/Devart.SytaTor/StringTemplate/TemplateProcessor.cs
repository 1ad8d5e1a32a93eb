/*
 * Expands conditional blocks in a text template. Format walks the template from directive to
 * directive and copies the text in between only while the current branch is written. It keeps a
 * stack with one entry per open #if, so blocks can nest. Each #if( expression )# is evaluated by
 * Evaluate against the parameters, and IsTrue decides what a parameter's value means. Text outside
 * the directives is copied unchanged, with no value substitution.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Devart.SytaTor.StringTemplate
{
	/// <summary>
	/// Expands #if(expression)# / #else# / #endif# blocks: the lines of the branch that holds are
	/// kept, the others dropped, and a line holding only a directive is dropped with it.
	/// </summary>
	public class TemplateProcessor : IStringTemplate
	{
		private const string IfStart = "#if(";
		private const string IfEnd = ")#";
		private const string Else = "#else#";
		private const string EndIf = "#endif#";

		public string Format(string template, params KeyValuePair<string, object>[] parameters)
		{
			// Names are matched without case, and a later pair with the same key replaces an
			// earlier one; null parameters give an empty dictionary.
			var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			if (parameters != null)
			{
				foreach (KeyValuePair<string, object> parameter in parameters)
					values[parameter.Key] = parameter.Value;
			}
			return Format(template, values);
		}

		/// <exception cref="FormatException">An #if# has no #endif#, or an #else#/#endif# no #if#.</exception>
		public string Format(string template, IDictionary<string, object> parameters)
		{
			if (template == null)
				return null;
			var result = new StringBuilder(template.Length);
			// Each open block: whether its lines are written, and whether its own branch holds.
			var blocks = new Stack<KeyValuePair<bool, bool>>();
			// Whether text is copied: true only while every enclosing block has its written branch
			// open.
			bool writing = true;
			int position = 0;
			while (position < template.Length)
			{
				// The nearest of the three directives; text after the last one is copied if
				// writing, and the loop ends.
				int next = IndexOfDirective(template, position);
				if (next < 0)
				{
					if (writing)
						result.Append(template, position, template.Length - position);
					break;
				}
				// Indentation before a directive on its line is copied like any other text.
				if (writing)
					result.Append(template, position, next - position);

				if (string.CompareOrdinal(template, next, IfStart, 0, IfStart.Length) == 0)
				{
					int end = template.IndexOf(IfEnd, next + IfStart.Length, StringComparison.Ordinal);
					if (end < 0)
						throw new FormatException("An #if( has no closing )#.");
					bool holds = Evaluate(template.Substring(next + IfStart.Length, end - next - IfStart.Length), parameters);
					blocks.Push(new KeyValuePair<bool, bool>(writing, holds));
					// Inside a branch that is not written, nested blocks stay unwritten whatever
					// their conditions are.
					writing = writing && holds;
					position = SkipLineEnd(template, end + IfEnd.Length);
				}
				else if (string.CompareOrdinal(template, next, Else, 0, Else.Length) == 0)
				{
					if (blocks.Count == 0)
						throw new FormatException("An #else# has no #if#.");
					KeyValuePair<bool, bool> block = blocks.Peek();
					// The #else# branch is written only when the enclosing text was written and
					// the #if# condition did not hold.
					writing = block.Key && !block.Value;
					position = SkipLineEnd(template, next + Else.Length);
				}
				else
				{
					if (blocks.Count == 0)
						throw new FormatException("An #endif# has no #if#.");
					// Restores the state from before the #if#, so text after #endif# is written
					// just as text before the block was.
					writing = blocks.Pop().Key;
					position = SkipLineEnd(template, next + EndIf.Length);
				}
			}
			// An #if# left open at the end throws, and the text built so far is discarded.
			if (blocks.Count > 0)
				throw new FormatException("An #if# has no #endif#.");
			return result.ToString();
		}

		private static int IndexOfDirective(string template, int start)
		{
			int result = -1;
			foreach (string directive in new[] { IfStart, Else, EndIf })
			{
				int index = template.IndexOf(directive, start, StringComparison.Ordinal);
				if (index >= 0 && (result < 0 || index < result))
					result = index;
			}
			return result;
		}

		/// <summary>
		/// Skips the line break after a directive, so the directive's line leaves no empty line.
		/// </summary>
		private static int SkipLineEnd(string template, int position)
		{
			// Handles "\r\n", "\n" and a lone "\r"; only one line break is skipped.
			if (position < template.Length && template[position] == '\r')
				position++;
			if (position < template.Length && template[position] == '\n')
				position++;
			return position;
		}

		/// <summary>
		/// Evaluates a || of &amp;&amp; of optionally negated names.
		/// </summary>
		private static bool Evaluate(string expression, IDictionary<string, object> parameters)
		{
			// || binds looser than && and there are no parentheses: "a && !b || c" holds when a is
			// true and b false, or when c is true.
			foreach (string alternative in expression.Split(new[] { "||" }, StringSplitOptions.None))
			{
				bool all = true;
				foreach (string term in alternative.Split(new[] { "&&" }, StringSplitOptions.None))
				{
					string name = term.Trim();
					bool negate = false;
					// Each leading ! flips the sense, so "!!a" is the same as "a".
					while (name.StartsWith("!", StringComparison.Ordinal))
					{
						negate = !negate;
						name = name.Substring(1).Trim();
					}
					bool value = IsTrue(name, parameters);
					// A false term ends its alternative early, and the next alternative is tried.
					if (negate ? value : !value)
					{
						all = false;
						break;
					}
				}
				if (all)
					return true;
			}
			return false;
		}

		private static bool IsTrue(string name, IDictionary<string, object> parameters)
		{
			object value;
			// A direct lookup is tried first; if it misses or gives null, the keys are searched
			// again without case, which matters for dictionaries that compare keys exactly.
			if (parameters == null || !parameters.TryGetValue(name, out value) || value == null)
			{
				if (parameters == null)
					return false;
				foreach (KeyValuePair<string, object> parameter in parameters)
				{
					if (string.Equals(parameter.Key, name, StringComparison.OrdinalIgnoreCase))
						return parameter.Value is bool ? (bool)parameter.Value : parameter.Value != null;
				}
				// A name that is not among the parameters is false.
				return false;
			}
			// A bool counts as itself and any other non-null value as true, so the string "false"
			// is true.
			return value is bool ? (bool)value : true;
		}
	}
}
