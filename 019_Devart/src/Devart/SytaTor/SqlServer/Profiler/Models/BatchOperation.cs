/*
 * Builds the rows of a virtual tree for a SQL Server execution plan by wrapping each statement
 * model object in a view model that supplies its icon index, its text for the "Statement" column
 * and its child rows. Children are never constructed directly. Each view model passes a model
 * object and constructor arguments to ViewModelFactory, which looks up the view model type
 * registered for the object's runtime type and instantiates it, so registration must happen before
 * any row is expanded. Conditions expand to their plan, functions, and Then and Else branches.
 * Branches expand to their statements, and statements hand their root operator to the factory.
 */
namespace Devart.SytaTor.SqlServer.Profiler.Models
{
    using System;
    using System.Collections.Generic;
    using Devart.SytaTor.SqlServer.Profiler.Statistics.TreeView.Virtual;

    /// <summary>
    /// Static registry shared by every caller; Register fills it and Create reads it.
    /// </summary>
    internal static class ViewModelFactory
    {
        /// <summary>
        /// Maps entities of type TEntity to TViewModel. Registering the same TEntity again replaces
        /// the earlier mapping, because the dictionary indexer overwrites. TViewModel only has to
        /// implement IVirtualTreeListData, but Create casts the instance to
        /// AbstractCellTreeListData.
        /// </summary>
        public static void Register<TEntity, TViewModel>()
            where TViewModel : DevExpress.XtraTreeList.TreeList.IVirtualTreeListData
        {
            viewModelTypes[typeof(TEntity)] = typeof(TViewModel);
        }

        /// <summary>
        /// The lookup is by key type, the same type passed as TEntity to Register. A null argument
        /// returns false without reaching the dictionary, which does not accept null keys.
        /// </summary>
        public static bool IsRegistered(Type viewModelType)
        {
            return viewModelType != null && viewModelTypes.ContainsKey(viewModelType);
        }

        /// <summary>
        /// Activator.CreateInstance picks the constructor that fits the runtime types of the
        /// arguments. Callers pass, for example, an operator plus a double cost, an item plus a
        /// bool, or the item alone, so each registered view model needs a constructor of that shape
        /// or a MissingMethodException follows. A null type makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public static AbstractCellTreeListData Create(Type viewModelType, params object[] arguments)
        {
            Type method;
            if (viewModelTypes.TryGetValue(viewModelType, out method))
            {
                // A registered type that is not a AbstractCellTreeListData yields null instead of
                // throwing.
                return Activator.CreateInstance(method, arguments) as AbstractCellTreeListData;
            }

            // An unregistered type throws with the type in the message instead of returning null.
            throw new InvalidOperationException(string.Format(
                "Could not create a view model for '{0}' business entity.", viewModelType));
        }

        /// <summary>
        /// Keys are model types; values are the view model types to instantiate for them.
        /// </summary>
        private static Dictionary<Type, Type> viewModelTypes = new Dictionary<Type, Type>();
    }

    // Statement of type COND
    internal class ConditionStatementViewModel : StatementViewModel
    {
        /// <summary>
        /// Same object the base class holds, kept with its concrete type so Condition, Then and
        /// Else can be read without casts.
        /// </summary>
        private Devart.SytaTor.SqlServer.Profiler.Models.StmtCondType conditionStatement;

        public ConditionStatementViewModel(StmtCondType operation)
            : base(operation)
        {
            conditionStatement = operation;
        }

        /// <summary>
        /// Chooses the icon from the statement type string. A null StatementType, or any value
        /// other than the two listed, falls to the default case.
        /// </summary>
        public override int ImageIndex
        {
            get
            {
                switch (conditionStatement.StatementType)
                {
                    case "COND":
                        return 4561;
                    case "COND WITH QUERY":
                        return 4560;
                    default:
                        return 2109;
                }
            }
        }

        public override object StatementValue
        {
            get
            {
                // A null StatementType shows as an empty cell instead of being passed to
                // OperationNameUtils.
                if (conditionStatement.StatementType != null)
                {
                    return OperationNameUtils.GetProfilerOperationName(conditionStatement.StatementType, false);
                }

                return string.Empty;
            }
        }

        public override bool HasWarnings
        {
            // Warnings are judged only from the condition's query plan, through the base
            // CreateErrorNode; the Then and Else branches are not consulted here.
            get { return CreateErrorNode(conditionStatement.Condition.QueryPlan); }
        }

        /// <summary>
        /// An Else branch gets a row only when it exists and its statement array is non-null.
        /// </summary>
        private bool HasElse()
        {
            return conditionStatement.Else != null && conditionStatement.Else.Statements.Items != null;
        }

        /// <summary>
        /// Child rows come in a fixed order: the condition's root operator, one row per
        /// user-defined function, Then, and finally Else when HasElse holds. The root operator
        /// receives its own EstimatedTotalSubtreeCost as the total, so cost ratios beneath it are
        /// relative to the condition's plan. Functions get the extra argument true, which must fit
        /// their registered view model's constructor.
        /// </summary>
        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            var childNodes = new List<AbstractCellTreeListData>();
            var condition = conditionStatement.Condition;
            if (condition.QueryPlan != null)
            {
                var plan = condition.QueryPlan.RelOp;
                childNodes.Add(ViewModelFactory.Create(plan.GetType(), plan, plan.EstimatedTotalSubtreeCost));
            }

            if (condition.UDF != null)
            {
                for (var i = 0; i < condition.UDF.Length; i++)
                {
                    childNodes.Add(ViewModelFactory.Create(condition.UDF[i].GetType(), condition.UDF[i], true));
                }
            }

            // Then is added unconditionally; only Else is optional.
            childNodes.Add(ViewModelFactory.Create(conditionStatement.Then.GetType(), conditionStatement.Then));
            if (HasElse())
            {
                childNodes.Add(ViewModelFactory.Create(conditionStatement.Else.GetType(), conditionStatement.Else));
            }

            return childNodes;
        }

        /// <summary>
        /// Only the "Statement" column is filled, so condition rows show no subtree cost, unlike
        /// the base class, which also fills "EstSubtreeCost".
        /// </summary>
        public override void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            switch (info.Column.Name)
            {
                case "Statement":
                    info.CellData = StatementValue;
                    break;
            }
        }
    }

    // Statement of type Cursor
    internal class CursorStatementViewModel : StatementViewModel
    {
        private StmtCursorType cursorStatement;

        public CursorStatementViewModel(StmtCursorType operation)
            : base(operation)
        {
            cursorStatement = operation;
        }

        /// <summary>
        /// Builds a resource key from the actual cursor type, e.g. CursorType.Keyset gives
        /// "KeysetDescription". GetString returns null when no such key exists.
        /// </summary>
        public override string Description
        {
            get
            {
                return SytaTor.SqlServer.MsSqlProfilerSR.ResourceManager
                    .GetString(string.Format("{0}Description", cursorStatement.CursorPlan.CursorActualType.ToString()));
            }
        }

        public override int ImageIndex
        {
            get
            {
                // FastForward shares one icon index with every unlisted cursor type.
                switch (cursorStatement.CursorPlan.CursorActualType)
                {
                    case CursorType.Dynamic:
                        return 4569;
                    case CursorType.FastForward:
                        return 4500;
                    case CursorType.Keyset:
                        return 4571;
                    case CursorType.SnapShot:
                        return 4574;
                    default:
                        return 4500;
                }
            }
        }

        public override object StatementValue
        {
            get
            {
                if (cursorStatement.StatementType != null)
                {
                    return OperationNameUtils.GetProfilerOperationName(cursorStatement.StatementType, false);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// One child per cursor operation, each created from the operation alone. A plan with no
        /// Operation array yields null, meaning no children, rather than an empty list.
        /// </summary>
        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            var cursor = cursorStatement.CursorPlan;
            if (cursor.Operation == null)
            {
                return null;
            }

            var childNodes = new List<AbstractCellTreeListData>();
            for (var i = 0; i < cursor.Operation.Length; i++)
            {
                childNodes.Add(ViewModelFactory.Create(cursor.Operation[i].GetType(), cursor.Operation[i]));
            }

            return childNodes;
        }

        /// <summary>
        /// As with conditions, only the "Statement" column is filled.
        /// </summary>
        public override void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            switch (info.Column.Name)
            {
                case "Statement":
                    info.CellData = StatementValue;
                    break;
            }
        }
    }

    // Base view model of a statement
    internal class StatementViewModel : AbstractCellTreeListData
    {
        /// <summary>
        /// The plan element this row represents; subclasses keep their own typed reference to the
        /// same object.
        /// </summary>
        private BaseStmtInfoType statement;

        public StatementViewModel(BaseStmtInfoType baseStmtInfoType)
        {
            statement = baseStmtInfoType;
        }

        /// <summary>
        /// Returns NaN when the plan gives no subtree cost, so a missing cost stays distinguishable
        /// from zero.
        /// </summary>
        public double StatementSubTreeCost
        {
            get { return statement.StatementSubTreeCostSpecified ? statement.StatementSubTreeCost : double.NaN; }
        }

        /// <summary>
        /// The statement's estimated cost (its subtree cost; NaN when the plan gives none).
        /// </summary>
        public double EstimatedTotalCost
        {
            get { return StatementSubTreeCost; }
        }

        /// <summary>
        /// The statement's cost as the compare view sums it (the subtree cost).
        /// </summary>
        public double TotalCost
        {
            get { return StatementSubTreeCost; }
        }

        /// <summary>
        /// The statement's cost as the history shows it (the subtree cost).
        /// </summary>
        public double GetCost()
        {
            return StatementSubTreeCost;
        }

        public override object StatementValue
        {
            get
            {
                if (statement.StatementType != null)
                {
                    return OperationNameUtils.GetProfilerOperationName(statement.StatementType, false);
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// A null statement yields an empty string, but a statement with null text yields null, so
        /// callers can receive two different empty results.
        /// </summary>
        public override string Description
        {
            get
            {
                if (statement == null)
                {
                    return string.Empty;
                }

                var text = statement.StatementText;
                if (text == null)
                {
                    return null;
                }

                // Strips at most one line break, and only at the very start, because of the ^
                // anchor, which also makes Index 0. For example, "\r\nSELECT 1" becomes "SELECT 1"
                // and "\n\nSELECT 1" becomes "\nSELECT 1".
                var regex = System.Text.RegularExpressions.Regex.Match(text, @"^((\n)|(\r\n))",
                    System.Text.RegularExpressions.RegexOptions.ExplicitCapture
                    | System.Text.RegularExpressions.RegexOptions.CultureInvariant);

                if (regex.Success)
                {
                    text = text.Substring(regex.Index + regex.Length);
                }

                return text;
            }
        }

        /// <summary>
        /// Has a value only when the statement has exactly one child row and that row is a
        /// relational operator. With no children, with several children such as a plan plus
        /// functions, or with another kind of child, the result is null.
        /// </summary>
        public double? ExecutionProgress
        {
            get
            {
                var childs = GetChildren();
                var statements = childs != null && childs.Count == 1 ? childs[0] as RelOperationViewModel : null;
                return statements?.Operation.ExecutionProgress;
            }
        }

        public override int ImageIndex
        {
            get { return 0; }
        }

        /// <summary>
        /// The cost column shows the raw number or the text "N/A", rather than the NaN used by
        /// StatementSubTreeCost.
        /// </summary>
        public override void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            switch (info.Column.Name)
            {
                case "Statement":
                    info.CellData = StatementValue;
                    break;
                case "EstSubtreeCost":
                    info.CellData = GetCost(statement);
                    break;
            }
        }

        /// <summary>
        /// Wraps the statement in whatever view model is registered for its runtime type;
        /// subclasses replace this with their own child lists.
        /// </summary>
        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            var childNodes = new List<AbstractCellTreeListData>();
            childNodes.Add(ViewModelFactory.Create(statement.GetType(), statement));

            return childNodes;
        }

        /// <summary>
        /// Returns object so the grid cell can hold either a double or the "N/A" text.
        /// </summary>
        private object GetCost(BaseStmtInfoType baseStmtInfo)
        {
            if (baseStmtInfo.StatementSubTreeCostSpecified)
            {
                return baseStmtInfo.StatementSubTreeCost;
            }

            return "N/A";
        }
    }

    // Statement of type Receive
    internal class ReceiveStatementViewModel : StatementViewModel
    {
        private StmtReceiveType receiveStatement;

        public ReceiveStatementViewModel(StmtReceiveType operation)
            : base(operation)
        {
            receiveStatement = operation;
        }

        public override int ImageIndex
        {
            get { return 4576; }
        }

        /// <summary>
        /// One child per receive plan entry, built from the entry alone. A null ReceivePlan yields
        /// null, meaning no children.
        /// </summary>
        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            if (receiveStatement.ReceivePlan == null)
            {
                return null;
            }

            var childNodes = new List<AbstractCellTreeListData>();
            for (var i = 0; i < receiveStatement.ReceivePlan.Length; i++)
            {
                childNodes.Add(ViewModelFactory.Create(receiveStatement.ReceivePlan[i].GetType(), receiveStatement.ReceivePlan[i]));
            }

            return childNodes;
        }
    }

    // Statement of type Simple
    internal class SimpleStatementViewModel : StatementViewModel
    {
        private StmtSimpleType simpleStatement;

        public SimpleStatementViewModel(StmtSimpleType operation)
            : base(operation)
        {
            simpleStatement = operation;
        }

        /// <summary>
        /// Same string-keyed icon choice as for conditions. "SELECT" and "SELECT WITHOUT QUERY"
        /// share an icon, and "EXECUTE PROC" uses the default index.
        /// </summary>
        public override int ImageIndex
        {
            get
            {
                switch (simpleStatement.StatementType)
                {
                    case "SELECT":
                        return 4563;
                    case "RETURN":
                        return 4564;
                    case "EXECUTE PROC":
                        return 2109;
                    case "SELECT WITHOUT QUERY":
                        return 4563;
                    case "SET ON/OFF":
                        return 4566;
                    case "ASSIGN":
                        return 4568;
                    case "COND WITH QUERY":
                        return 4560;
                    case "FETCH CURSOR":
                        return 4570;
                    default:
                        return 2109;
                }
            }
        }

        public override bool HasWarnings
        {
            get { return CreateErrorNode(simpleStatement.QueryPlan); }
        }

        // Checks whether there are missing indexes
        public bool HasMissingIndexes
        {
            // True only when there is a query plan with at least one missing-index group; a null
            // MissingIndexes array counts as none.
            get
            {
                var queryPlan = simpleStatement.QueryPlan;
                return queryPlan != null && queryPlan.MissingIndexes?.Length > 0;
            }
        }

        /// <summary>
        /// Returns null under the same condition in which HasMissingIndexes is false. For each
        /// group it writes a comment line stating the group's Impact followed by " %.", a blank
        /// line, the text written by the group's BuildCreateStatement, and another blank line.
        /// </summary>
        public string GetMissingIndexesScript()
        {
            var queryPlan = simpleStatement.QueryPlan;
            if (queryPlan == null || queryPlan.MissingIndexes == null || queryPlan.MissingIndexes.Length == 0)
            {
                return null;
            }

            var builder = new System.Text.StringBuilder();
            for (var i = 0; i < queryPlan.MissingIndexes.Length; ++i)
            {
                var group = queryPlan.MissingIndexes[i];
                builder.Append("-- The Query Processor estimates that implementing the following index could improve the query cost by ")
                    .Append(group.Impact)
                    .Append(' ')
                    .Append('%')
                    .Append('.')
                    .AppendLine().AppendLine();

                group.BuildCreateStatement(builder);
                builder.AppendLine().AppendLine();
            }

            // Removes the two line breaks added after the last group so the script ends with that
            // group's statement. By this point the loop has written text for at least one group.
            if (builder.Length > 0)
            {
                builder.Remove(builder.Length - Environment.NewLine.Length * 2, Environment.NewLine.Length * 2);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Children come in a fixed order: the plan's root operator, with its own subtree cost as
        /// the total for ratios, each user-defined function with the argument true, then the stored
        /// procedure with false. ExecutionProgress needs a single child, so it has a value only
        /// when the plan's operator is the only row.
        /// </summary>
        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            var childNodes = new List<AbstractCellTreeListData>();

            if (simpleStatement.QueryPlan != null)
            {
                childNodes.Add(ViewModelFactory.Create(simpleStatement.QueryPlan.RelOp.GetType(), simpleStatement.QueryPlan.RelOp,
                    simpleStatement.QueryPlan.RelOp.EstimatedTotalSubtreeCost));
            }

            if (simpleStatement.UDF != null)
            {
                for (var i = 0; i < simpleStatement.UDF.Length; i++)
                {
                    childNodes.Add(ViewModelFactory.Create(simpleStatement.UDF[i].GetType(), simpleStatement.UDF[i], true));
                }
            }

            if (simpleStatement.StoredProc != null)
            {
                childNodes.Add(ViewModelFactory.Create(simpleStatement.StoredProc.GetType(), simpleStatement.StoredProc, false));
            }

            return childNodes;
        }
    }

    // Statement of type UseDatabase
    internal class UseDatabaseStatementViewModel : StatementViewModel
    {
        public UseDatabaseStatementViewModel(StmtUseDbType operation)
            : base(operation)
        {
        }

        public override int ImageIndex
        {
            get { return 4559; }
        }

        /// <summary>
        /// A USE statement never expands.
        /// </summary>
        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            return null;
        }
    }

    // Statement of type Else
    internal class ElseViewModel : AbstractCellTreeListData
    {
        private Devart.SytaTor.SqlServer.Profiler.Models.StmtCondTypeElse elseStatement;

        public ElseViewModel(Devart.SytaTor.SqlServer.Profiler.Models.StmtCondTypeElse operation)
        {
            elseStatement = operation;
        }

        public override int ImageIndex
        {
            get { return 4562; }
        }

        /// <summary>
        /// Shows a fixed localized label rather than a statement type.
        /// </summary>
        public override object StatementValue
        {
            get { return MsSqlProfilerSR.Else; }
        }

        public override void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            switch (info.Column.Name)
            {
                case "Statement":
                    info.CellData = StatementValue;
                    break;
            }
        }

        /// <summary>
        /// The row is read-only; writing any cell throws.
        /// </summary>
        public override void VirtualTreeSetCellValue(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// One child per statement in the branch, created from the statement alone. A null Items
        /// array yields null, meaning no children.
        /// </summary>
        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            if (elseStatement.Statements.Items == null)
            {
                return null;
            }

            var childNodes = new List<AbstractCellTreeListData>();
            for (var i = 0; i < elseStatement.Statements.Items.Length; i++)
            {
                childNodes.Add(ViewModelFactory.Create(elseStatement.Statements.Items[i].GetType(), elseStatement.Statements.Items[i]));
            }

            return childNodes;
        }
    }

    // Statement of type Then
    internal class ThenViewModel : AbstractCellTreeListData
    {
        private Devart.SytaTor.SqlServer.Profiler.Models.StmtCondTypeThen thenStatement;

        public ThenViewModel(Devart.SytaTor.SqlServer.Profiler.Models.StmtCondTypeThen operation)
        {
            thenStatement = operation;
        }

        public override int ImageIndex
        {
            get { return 4561; }
        }

        public override object StatementValue
        {
            get { return MsSqlProfilerSR.Then; }
        }

        public override void VirtualTreeGetCellValue(DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo info)
        {
            switch (info.Column.Name)
            {
                case "Statement":
                    info.CellData = StatementValue;
                    break;
            }
        }

        /// <summary>
        /// One child per branch statement, in plan order. Items is read without a null check here,
        /// unlike in ElseViewModel.
        /// </summary>
        protected override List<AbstractCellTreeListData> GetChildNodesInternal()
        {
            var childNodes = new List<AbstractCellTreeListData>();
            for (var i = 0; i < thenStatement.Statements.Items.Length; i++)
            {
                childNodes.Add(ViewModelFactory.Create(thenStatement.Statements.Items[i].GetType(), thenStatement.Statements.Items[i]));
            }

            return childNodes;
        }

        /// <summary>
        /// Read-only, like ElseViewModel.
        /// </summary>
        public override void VirtualTreeSetCellValue(DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo info)
        {
            throw new NotSupportedException();
        }
    }
}
