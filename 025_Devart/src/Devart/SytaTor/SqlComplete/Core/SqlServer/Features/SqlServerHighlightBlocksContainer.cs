/*
 * Supplies SQL Server keyword groups for block highlighting, with each item tagged by a group id
 * and a start, middle or end role. Groups 1 to 5 cover BEGIN/END, IF/ELSE IF, BEGIN TRY/END TRY,
 * BEGIN CATCH/END CATCH and CASE/WHEN/THEN/ELSE/END. The token numbers come from the
 * SyntaxSchemaWrapper resolved from the container, and GetHighlightBlocks filters the fixed list
 * by group.
 */
using System.Collections.Generic;
using System.Linq;
using Devart.SytaTor.SqlComplete.Core.Features.Highlight;
using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer.Features
{
    internal sealed class SqlServerHighlightBlocksContainer : HighlightBlocksContainer
    {
        private readonly List<HighlightItem> highlightItems;

        public SqlServerHighlightBlocksContainer(Devart.Shell.IIocContainer container)
        {
            var syntaxSchema = container.Resolve<SyntaxSchemaWrapper>();
            // Multi-token entries pair keywords, such as BEGIN with TRY, and distinguish these
            // groups from the plain BEGIN/END group 1.
            highlightItems = new List<HighlightItem>
            {
                new HighlightItem(1, ItemLocation.Start, new[] { syntaxSchema.BeginToken }),
                new HighlightItem(1, ItemLocation.End, new[] { syntaxSchema.EndToken }),
                new HighlightItem(2, ItemLocation.Start, new[] { syntaxSchema.IfToken }),
                new HighlightItem(2, ItemLocation.Middle, new[] { syntaxSchema.ElseToken, syntaxSchema.IfToken })
                {
                    // This ELSE-plus-IF middle item is cascaded and has RequiredTokensCount set to
                    // 1 although it lists two tokens.
                    Cascaded = true,
                    RequiredTokensCount = 1
                },
                new HighlightItem(3, ItemLocation.Start, new[] { syntaxSchema.BeginToken, syntaxSchema.TryToken }),
                new HighlightItem(3, ItemLocation.End, new[] { syntaxSchema.EndToken, syntaxSchema.TryToken }),
                new HighlightItem(4, ItemLocation.Start, new[] { syntaxSchema.BeginToken, syntaxSchema.CatchToken }),
                new HighlightItem(4, ItemLocation.End, new[] { syntaxSchema.EndToken, syntaxSchema.CatchToken }),
                new HighlightItem(5, ItemLocation.Start, new[] { syntaxSchema.CaseToken }),
                new HighlightItem(5, ItemLocation.Middle, new[] { syntaxSchema.WhenToken })
                {
                    Cascaded = true
                },
                new HighlightItem(5, ItemLocation.Middle, new[] { syntaxSchema.ThenToken })
                {
                    Cascaded = true
                },
                new HighlightItem(5, ItemLocation.Middle, new[] { syntaxSchema.ElseToken }),
                new HighlightItem(5, ItemLocation.End, new[] { syntaxSchema.EndToken })
            };
        }

        /// <summary>
        /// Ids 1 to 5 select one group, e.g. 5 gives its five CASE items. Any other id, such as 0,
        /// returns all 13 items.
        /// </summary>
        public override IEnumerable<HighlightItem> GetHighlightBlocks(int groupId)
        {
            return groupId >= 1 && groupId <= 5 ? highlightItems.Where(t => t.GroupId == groupId) : highlightItems;
        }
    }
}
