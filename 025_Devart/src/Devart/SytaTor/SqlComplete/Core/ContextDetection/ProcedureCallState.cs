/*
 * Follows a procedure call after EXEC in two phases. First, tokens feed a ProcedureNameState until
 * it reports the name complete, or until whitespace ends it. The name's tokens are then published
 * as entities, together with where the name ends. After that, commas advance an argument index and
 * record their positions, and other tokens mark the caret as inside an argument. A dot right after
 * a whitespace-ended name reopens the name. Opening parentheses and stop positions make Update
 * return false without changing the name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Antlr.Runtime;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.LanguageService;
using Devart.SytaTor.LanguageService.Lexer;

namespace Devart.SytaTor.SqlComplete.Core.ContextDetection
{
    internal class ProcedureCallState : IContextDetectorState
    {
        private readonly SqlSyntaxSchema syntaxSchema;
        private readonly ProcedureNameState nameState;

        /// <summary>
        /// Switches Update from feeding nameState to counting arguments; cleared only by ResetName.
        /// </summary>
        private bool nameCompleted;

        /// <summary>
        /// True only between the whitespace that completed the name and the next accepted token,
        /// which lets a following dot undo that completion.
        /// </summary>
        private bool nameEndedByWhitespace;

        /// <summary>
        /// Overwritten by CheckOpenParenthesis on every Update call, so it describes only the
        /// latest token.
        /// </summary>
        private bool openParenthesisFound;

        public ProcedureCallState(SqlSyntaxSchema syntaxSchema)
        {
            this.syntaxSchema = syntaxSchema;
            SetEntities(new List<Tuple<IToken, MemberModifier>>());
            nameState = new ProcedureNameState(syntaxSchema);
        }

        public IReadOnlyList<Tuple<IToken, MemberModifier>> GetEntities()
        {
            return entities;
        }

        private void SetEntities(IReadOnlyList<Tuple<IToken, MemberModifier>> entities)
        {
            this.entities = entities;
        }

        public IToken GetLastNameToken()
        {
            return nameState.LastToken;
        }

        public int GetArgumentIndex()
        {
            return argumentIndex;
        }

        private void SetArgumentIndex(int value)
        {
            argumentIndex = value;
        }

        public bool IsInsideArgument()
        {
            return insideArgument;
        }

        private void SetInsideArgument(bool value)
        {
            insideArgument = value;
        }

        public Point GetNameEndPosition()
        {
            return nameEndPosition;
        }

        private void SetNameEndPosition(Point value)
        {
            nameEndPosition = value;
        }

        public List<Point> GetCommaPositions()
        {
            return commaPositions;
        }

        private void SetCommaPositions(List<Point> value)
        {
            commaPositions = value;
        }

        /// <summary>
        /// False right after an opening-parenthesis token, even when name entities exist.
        /// </summary>
        public bool HasProcedureName()
        {
            return GetEntities().Count > 0 && !openParenthesisFound;
        }

        private bool IsStopToken(IToken token, RelativePosition position)
        {
            // Tokens at InsideStatement position, or the Antlr end-of-file token, stop tracking.
            return position == RelativePosition.InsideStatement || token.Type == Token.EOF;
        }

        /// <summary>
        /// The field is assigned inside the return. It is true only for an opening parenthesis at
        /// InsideStatement or OutsideStatement, and false for every other token.
        /// </summary>
        private bool CheckOpenParenthesis(IToken token, RelativePosition position)
        {
            return openParenthesisFound = syntaxSchema.IsOpenParenthesis(token.Type)
                && (position == RelativePosition.InsideStatement || position == RelativePosition.OutsideStatement);
        }

        /// <summary>
        /// Publishes nameState's tokens and sets the end to the token's Start. With
        /// includeLastToken the end moves one further along X, e.g. a whitespace starting at (7, 0)
        /// gives (8, 0).
        /// </summary>
        private void CompleteName(IToken token, bool includeLastToken)
        {
            SetEntities(nameState.Tokens);
            SetNameEndPosition(token.Start);
            if (includeLastToken)
            {
                SetNameEndPosition(GetNameEndPosition() + new Size(1, 0));
            }
            nameCompleted = true;
        }

        /// <summary>
        /// Clears only the published name; nameState keeps its tokens and continues with the dot.
        /// </summary>
        private void ResetName()
        {
            SetEntities(new List<Tuple<IToken, MemberModifier>>());
            SetNameEndPosition(Point.Empty);
            nameCompleted = false;
        }

        public bool Update(IToken token, RelativePosition position, Point tokenPosition)
        {
            // Runs before the stop checks and at any position once the name is complete. The list
            // is created lazily, so GetCommaPositions returns null until the first such comma.
            if (syntaxSchema.IsComma(token.Type) && nameCompleted)
            {
                if (GetCommaPositions() == null)
                {
                    SetCommaPositions(new List<Point>());
                }
                GetCommaPositions().Add(token.Start);
            }

            // Returning here leaves nameEndedByWhitespace as it was.
            if (CheckOpenParenthesis(token, position) || IsStopToken(token, position))
            {
                return false;
            }

            // A dot after a whitespace-completed name means the name goes on, as in a qualifier, a
            // space and then a dot, so that completion is undone.
            if (nameEndedByWhitespace && syntaxSchema.IsDot(token.Type))
            {
                ResetName();
            }

            if (!nameCompleted)
            {
                // The name ends when nameState rejects this token and reports completion; the end
                // position is this token's Start, with no extra step.
                if (!nameState.Update(token, position, tokenPosition) && nameState.IsNameCompleted())
                {
                    CompleteName(token, false);
                }
            }
            else if (syntaxSchema.IsComma(token.Type) && position != RelativePosition.OutsideStatement)
            {
                // Each comma not at OutsideStatement starts the next argument. After the tokens 1
                // , 2 the index goes 0, 0, 1 and insideArgument goes true, false, true.
                var argumentIndex = GetArgumentIndex();
                SetArgumentIndex(argumentIndex + 1);
                SetInsideArgument(false);
            }
            else
            {
                SetInsideArgument(true);
            }

            nameEndedByWhitespace = false;
            return true;
        }

        public void UpdateOnWhitespace(IToken whitespace, RelativePosition position)
        {
            // Whitespace outside the statement or at a stop position changes nothing.
            if (IsStopToken(whitespace, position) || position == RelativePosition.OutsideStatement)
            {
                return;
            }

            // Whitespace completes the name only when tokens exist and nameState is not waiting
            // for an identifier after a separator. The end is set one past the whitespace start.
            if (!nameCompleted && !nameState.WaitForIdentifier && nameState.Tokens.Count > 0)
            {
                CompleteName(whitespace, true);
                nameEndedByWhitespace = true;
            }
        }

        private int argumentIndex;

        private bool insideArgument;

        private Point nameEndPosition;

        private List<Point> commaPositions;

        private IReadOnlyList<Tuple<IToken, MemberModifier>> entities;
    }
}
