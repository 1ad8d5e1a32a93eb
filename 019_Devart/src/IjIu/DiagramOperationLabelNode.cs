/*
 * Builds the one- or two-line text labels shown under a plan operation and shortens them to fit a
 * width. Create chooses the labels from an ObjectType: a table line with an optional schema prefix
 * and alias, plus an index line whose property index is offset by lineHeight. Each label keeps its
 * schema, name and alias separately. After measuring the rendered text, Shorten can then give
 * ConstructLabelText a character budget, which rebuilds the label by trimming those parts rather
 * than cutting the joined string.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using Devart.Diagram;
using Devart.SytaTor.SqlServer.Profiler;
using Devart.SytaTor.SqlServer.Profiler.Models;

namespace IjIu
{
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	internal class DiagramOperationLabelNode : OperationTextCommentModel
	{
		/// <summary>
		/// Minimum number of characters a trimmed part keeps; it is also the length of the "...]"
		/// marker appended to a trimmed part.
		/// </summary>
		private const int TextBreakDots = 4;

		private string _schema;
		private string _name;
		private string _alias;

        /// <summary>
        /// Null schema and alias are stored as empty strings so ConstructLabelText can read their
        /// lengths. Text joins the parts as "schema.name alias" and leaves out the missing ones.
        /// </summary>
        private DiagramOperationLabelNode(OperationModel owner, int commentPropertyIndex, string schema,
            string name, string alias = null) :
            base(owner, ShapeAlignStyle.Bottom, commentPropertyIndex)
        {
	        _schema = schema == null ? string.Empty : schema;
	        _name = name;
	        _alias = alias == null ? string.Empty : alias;
        	if (schema == null)
        	{
				if (alias == null)
				{
					Text = name;
				}
        		else
        		{
					Text = string.Format("{0} {1}", name, alias);
				}
        	}
        	else
        	{
				if (alias == null)
				{
					Text = string.Format("{0}.{1}", schema, name);
				}
        		else
        		{
					Text = string.Format("{0}.{1} {2}", schema, name, alias);
				}
        	}
        }

		/// <summary>
		/// Creates collection of <seealso cref="DiagramOperationLabelNode"/>s for the specifed <see cref="OperationModel"/> instance.
		/// </summary>
        public static DiagramOperationLabelNode[] Create(OperationModel owner, ObjectType objectType, int propIndex, int lineHeight)
        {
        	// Without a table, the index name is the only label. With a table but no index, one
        	// line shows the table and alias, and the schema is dropped; the schema appears only
        	// when an index line accompanies it.
        	if (string.IsNullOrEmpty(objectType.Table))
        	{
        		return new[] {
						new DiagramOperationLabelNode(owner, propIndex, null, objectType.Index, null)
					};
        	}
        	if (string.IsNullOrEmpty(objectType.Index))
        	{
        		return string.IsNullOrEmpty(objectType.Alias) ? 
						new [] {
							new DiagramOperationLabelNode(owner, propIndex, null, objectType.Table, null)
						} 
						: 
						new [] {
							new DiagramOperationLabelNode(owner, propIndex, null, objectType.Table, objectType.Alias)
						};
        	}

        	if (string.IsNullOrEmpty(objectType.Schema))
        	{
        		return string.IsNullOrEmpty(objectType.Alias) ? 
						new [] {
							new DiagramOperationLabelNode(owner, propIndex, null, objectType.Table, null), 
							new DiagramOperationLabelNode(owner, propIndex + lineHeight, null, objectType.Index, null)
						} 
						: 
						new [] {
							new DiagramOperationLabelNode(owner, propIndex, null, objectType.Table, objectType.Alias), 
							new DiagramOperationLabelNode(owner, propIndex + lineHeight, null, objectType.Index, null)
						};
        	}

        	return string.IsNullOrEmpty(objectType.Alias) ? 
					new [] {
						new DiagramOperationLabelNode(owner, propIndex, objectType.Schema, objectType.Table, null), 
						new DiagramOperationLabelNode(owner, propIndex + lineHeight, null, objectType.Index, null)
					} 
					: 
					new [] {
						new DiagramOperationLabelNode(owner, propIndex, objectType.Schema, objectType.Table, objectType.Alias), 
						new DiagramOperationLabelNode(owner, propIndex + lineHeight, null, objectType.Index, null)
					};
        }

		public bool Shortened { get; private set; }

        /// <summary>
        /// Shortens the text of the label if it exceeds the given width.
        /// </summary>
        /// <param name="width">The maximum available width of the text area.</param>
		public void Shorten(int width)
		{
			// With ModifyString, TextRenderer writes the ellipsis-truncated text into the string
			// it is given, so a copy is passed to leave Text unchanged. The first null character
			// marks the end of that truncated text and serves as the character budget. When there
			// is none, or it sits at index zero, the label is left as is.
			var currentText = string.Copy(Text);
			TextRenderer.MeasureText(currentText, Font, new Size(width, Font.Height),
				TextFormatFlags.EndEllipsis | TextFormatFlags.ModifyString);
			var index = currentText.IndexOf('\0');
			if (index <= 0)
			{
				return;
			}

			Shortened = true;
			Text = ConstructLabelText(index, _schema, _name, _alias);
		}

        /// <summary>
        /// Construct the label from text parts ignoring text longer then given size.
        /// </summary>
        /// <param name="size">Size of the label.</param>
        /// <param name="schema">Optional schema name.</param>
        /// <param name="name">Object's name.</param>
        /// <param name="alias">Optional alias.</param>
        /// <returns>Constructed label.</returns>
        private string ConstructLabelText(int size, string schema, string name, string alias)
        {
            // Each part has a length budget, a count of marker characters charged to it and a flag
            // allowing trimming. Parts of five characters or fewer are never trimmed.
            var schemaLength = schema.Length;
            var schemaDots = 0;
            var schemaEnabled = schema.Length > TextBreakDots + 1;

            var nameLength = name.Length;
            var nameDots = 0;
            var nameEnabled = name.Length > TextBreakDots + 1;

            var aliasDots = 0;
            var aliasLineLength = alias.Length;
            var aliasEnabled = alias.Length > TextBreakDots + 1;

            // Chooses whether the name or the schema loses the next character. It starts on the
            // name unless the schema is trimmable and non-empty, and it toggles while both can
            // still shrink, so they lose characters alternately.
            var nameOrSchema = !schemaEnabled || schemaLength == 0;

            // Budgets count the separator tied to a part: the dot after the schema and the space
            // before the alias.
            if (schemaLength > 0 && nameLength > 0)
                schemaLength += 1;
            if (nameLength > 0 && aliasLineLength > 0)
                nameLength += 1;

            // Each pass removes one character or moves one budget, in this order: name and schema
            // down to four characters, then the alias down to four, then the schema's budget given
            // to the alias, then the name's budget given to the alias. It stops when the lengths
            // plus marker characters fit size, or when no step applies. Example: name
            // "CustomerOrders" (14), no schema or alias, size 10: the name shrinks until 6 + 4 no
            // longer exceeds 10, giving "Custom...]".
            do
            {
                if (nameEnabled && nameOrSchema && nameLength > TextBreakDots)
                {
                    nameLength--;
                    // The name's marker costs five characters when a space must still precede the
                    // alias and four otherwise. The schema's marker always costs five, which
                    // covers its trailing dot.
                    nameDots = aliasLineLength > 0 ? TextBreakDots + 1 : TextBreakDots;
                    if (schemaEnabled && schemaLength > TextBreakDots)
                        nameOrSchema = !nameOrSchema;
                    continue;
                }
                if (schemaEnabled && schemaLength > TextBreakDots)
                {
                    schemaLength--;
                    schemaDots = TextBreakDots + 1;
                    if (nameEnabled && nameLength > TextBreakDots)
                        nameOrSchema = !nameOrSchema;
                    continue;
                }
                if (aliasEnabled && aliasLineLength > TextBreakDots)
                {
                    aliasLineLength--;
                    aliasDots = TextBreakDots;
                    continue;
                }
                if (schemaLength > 0 && aliasLineLength > 0)
                {
                    // Dropping the schema gives its characters to the alias. If that is more than
                    // the whole alias, the alias is kept whole and the name is restored to full
                    // length plus its space, so the loop may trim it again.
                    aliasLineLength += (schemaLength + schemaDots);
                    schemaLength = schemaDots = 0;
                    if (aliasLineLength > alias.Length)
                    {
                        aliasLineLength = alias.Length;
                        nameLength = name.Length + 1;
                        nameDots = 0;
                        nameOrSchema = nameEnabled;
                    }
                    continue;
                }
                if (nameLength > 0 && aliasLineLength > 0)
                {
                    aliasLineLength += (nameLength + nameDots);
                    nameLength = nameDots = 0;
                    if (aliasLineLength > alias.Length)
                    {
                        aliasLineLength = alias.Length;
                    }
                    continue;
                }
                break;
            } while (schemaLength + nameLength + aliasLineLength > size - (schemaDots + nameDots + aliasDots));

            // A part whose budget covers it is appended whole; otherwise its first budget
            // characters are appended followed by "...]". The schema's dot and the alias's space
            // are appended separately.
            var builder = new StringBuilder();
            if (schemaLength > 0)
            {
                if (schemaLength >= schema.Length)
                {
                    builder.Append(schema);
                }
                else
                {
                    for (var i = 0; i < schemaLength; i++)
                    {
                        builder.Append(schema[i]);
                    }
                    builder.Append('.').Append('.').Append('.').Append(']');
                }
                builder.Append('.');
            }
            if (nameLength > 0)
            {
                if (nameLength >= name.Length)
                {
                    builder.Append(name);
                }
                else
                {
                    for (var i = 0; i < nameLength; i++)
                    {
                        builder.Append(name[i]);
                    }
                    builder.Append('.').Append('.').Append('.').Append(']');
                }

                if (aliasLineLength > 0)
                {
                    builder.Append(' ');
                }
            }
            // An empty alias equals its zero budget and appends nothing.
            if (aliasLineLength == alias.Length)
            {
                builder.Append(alias);
            }
            else
            {
                for (var i = 0; i < aliasLineLength; i++)
                {
                    builder.Append(alias[i]);
                }
                builder.Append('.').Append('.').Append('.').Append(']');
            }
            return builder.ToString();
        }
	}
}
