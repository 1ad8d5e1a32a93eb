/*
 * Declares the SQL Server rule set as one profile, where each public property is a
 * CodeAnalysisRule slot whose attributes bind a DF identifier, a rule group, an ErrorCategory, an
 * analyzer type and a final boolean. The class itself only forwards the profile kind to its base
 * and names the resource manager. Nothing here reads the attributes. Nothing here assigns the
 * properties either, and because every setter is private, any values must be set through
 * reflection. Regions are layout only: the CodeAnalysisRuleGroup argument is what places a rule in
 * a group. Some rules also carry a MappingOption code.
 */
using System.Resources;

using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.SqlServer;
using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.SytaTor.Utils.Profiles;

using static Devart.SytaTor.CodeAnalysis.SqlServer.SqlServerCodeAnalyzers;

namespace Devart.SytaTor.CodeAnalysis.SqlServer
{
	/// <summary>
	/// Every rule property below uses ErrorCategory.Warning. The final boolean is true everywhere
	/// except DF073 and DF069, so a new rule made by copying a neighbour's attribute gets true
	/// unless it is changed.
	/// </summary>
	public class SqlServerRulesProfile : CodeAnalysisProfile
	{
		/// <summary>
		/// Nothing in this class reads this property, so whatever resources it supplies are
		/// consumed by the base class or by callers; pointing it elsewhere changes where those
		/// lookups go.
		/// </summary>
		protected override ResourceManager ResourceManager
		{
			// Returns the static ResourceManager of SqlCodeAnalysisSR on each read, so the class
			// keeps no state of its own beyond the rule properties.
			get { return SqlCodeAnalysisSR.ResourceManager; }
		}

		/// <summary>
		/// Only forwards kind to the base constructor. No rule property is assigned here, and with
		/// private setters no code outside this class can assign them except through reflection.
		/// </summary>
		public SqlServerRulesProfile(ProfileKind kind)
			: base(kind)
		{
		}

		#region Bug\error

		/// <summary>
		/// DF IDs are distinct across all regions of this class, as checking every attribute shows,
		/// so a new rule needs an unused ID. Regions are not sorted by ID either: the performance
		/// block runs DF069, DF072, DF028.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF001", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(SelectIntoCodeAnalyzer), true)]
		public CodeAnalysisRule SelectInto { get; private set; }

		/// <summary>
		/// Analyzer type names do not always echo property names: OrderByWithConstant points at
		/// GroupSortKeyWithConstantCodeAnalyzer. To trace which analyzer backs a rule, follow the
		/// typeof argument, not the property name.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF002", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(GroupSortKeyWithConstantCodeAnalyzer), true)]
		public CodeAnalysisRule OrderByWithConstant { get; private set; }

		/// <summary>
		/// DF003 is followed by DF006 because DF004 and DF005 are declared in the probably-bug
		/// region. An ID's number therefore says nothing about its group.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF003", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(InsertWithValuesAndNoColumnListCodeAnalyzer), true)]
		public CodeAnalysisRule InsertWithoutColumnList { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF006", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(CreateIndexWithoutTypeSpecifierCodeAnalyzer), true)]
		public CodeAnalysisRule IndexTypeNotSpecified { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF007", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(CastConvertWithoutLengthCodeAnalyzer), true)]
		public CodeAnalysisRule CastConvertWithoutLength { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF008", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(IdentityUsedCodeAnalyzer), true)]
		public CodeAnalysisRule IdentityUsed { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF009", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(ReturnWithoutResultCodeAnalyzer), true)]
		public CodeAnalysisRule ReturnWithoutResult { get; private set; }

		/// <summary>
		/// DF010 is followed by DF017. DF011 to DF015 are declared under the deprecated group and
		/// DF016 under probable bugs, which again shows that the group comes from the attribute
		/// argument, not from the ID range.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF010", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(CursorScopeCodeAnalyzer), true)]
		public CodeAnalysisRule CursorScope { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF017", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(SetContextInfoCodeAnalyzer), true)]
		public CodeAnalysisRule ContextInfo { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF026", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(SchemaNameCodeAnalyzer), true)]
		public CodeAnalysisRule SchemaNameForProcedureOrFunction { get; private set; }

		/// <summary>
		/// First rule in this region to carry a MappingOption. BP codes are spread out of order
		/// over the bugs group (BP009 here, BP001 at DF184, BP002 at DF214), so a code cannot be
		/// inferred from the DF order.
		/// </summary>
		[Persistent]
		[MappingOption("BP009")]
		[CodeAnalysisRuleInfo("DF029", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(MissingParameterCodeAnalyzer), true)]
		public CodeAnalysisRule MissingParameterInProcedureCall { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF032", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(BeginEndBlockRecommendationCodeAnalyzer), true)]
		public CodeAnalysisRule BeginEndForThenElse { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF033", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(TopWithoutOrderByCodeAnalyzer), true)]
		public CodeAnalysisRule TopWithoutOrderBy { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF034", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(TooShortVariableCodeAnalyzer), true)]
		public CodeAnalysisRule TooShortVarType { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF035", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(DeleteWithoutWhereClauseCodeAnalyzer), true)]
		public CodeAnalysisRule DeleteWithoutWhereClause { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF036", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(UseTableVarInsteadOfTempCodeAnalyzer), true)]
		public CodeAnalysisRule UseVarTableInsteadOfTemp { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF037", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(GroupByWithoutAggregationCodeAnalyzer), true)]
		public CodeAnalysisRule GroupByWithoutAgg { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF040", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(DistinctInAggregationFunctionCodeAnalyzer), true)]
		public CodeAnalysisRule DistinctIdAgg { get; private set; }

		/// <summary>
		/// AvoidCharindex and AvoidIsnumeric (DF041) share a naming pattern but sit in different
		/// groups, Bugs and Performance, set by their group arguments.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF042", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(CharIndexCodeAnalyzer), true)]
		public CodeAnalysisRule AvoidCharindex { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF043", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(NoLockCodeAnalyzer), true)]
		public CodeAnalysisRule AvoidUsingNolock { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF044", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(JoinWithSubqueryWithTopCodeAnalyzer), true)]
		public CodeAnalysisRule AvoidJoinWithSubQueryWithTop { get; private set; }

		/// <summary>
		/// DF046 comes two IDs after DF044; the missing DF045 is declared in the deprecated region
		/// under the property DbccAnalyzer.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF046", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(AsteriskUsedCodeAnalyzer), true)]
		public CodeAnalysisRule AsteriskInSelectList { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF047", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(TempTableOrTableVarIsNotUsedCodeAnalyzer), true)]
		public CodeAnalysisRule TempTableOrTableVarIsNotUsed { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF048", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(VariableOrParameterIsNotReferencedCodeAnalyzer), true)]
		public CodeAnalysisRule VariableOrParameterIsNotUsed { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF049", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(OperationWithNullCodeAnalyzer), true)]
		public CodeAnalysisRule OperationWithNull { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF059", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(OldStyleColumnAliasCodeAnalyzer), true)]
		public CodeAnalysisRule OldStyleColumnAlias { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF068", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(NoWaitForDelayCodeAnalyzer), true)]
		public CodeAnalysisRule DoNotUseWaitforDelayTime { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF070", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(UseAliasForAllTableSourcesCodeAnalyzer), true)]
		public CodeAnalysisRule UseAliasForAllTableSources { get; private set; }

		/// <summary>
		/// DF073 is the one rule in the bugs group whose final flag is false. DF036 above uses a
		/// different analyzer type, so the two are separate rules with separate flags.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF073", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(TableVariableInsteadOfTempCodeAnalyzer), false)]
		public CodeAnalysisRule UseTemporaryTableInsteadOfTableVar { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF076", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(Top100PercentCodeAnalyzer), true)]
		public CodeAnalysisRule Top100Percent { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF077", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(AlterAssemblyProcedureSecurityCodeAnalyzer), true)]
		public CodeAnalysisRule AvoidAlterSecurityInProcedure { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF078", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(NonIsoComparisonCodeAnalyzer), true)]
		public CodeAnalysisRule NonIsoComparison { get; private set; }

		/// <summary>
		/// DF184 to DF193 are consecutive IDs, and each is paired with a BP code. DF184 carries
		/// BP001, the lowest of the BP series.
		/// </summary>
		[Persistent]
		[MappingOption("BP001")]
		[CodeAnalysisRuleInfo("DF184", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(CursorDeclarationStyleCodeAnalyzer), true)]
		public CodeAnalysisRule CursorDeclarationStyle { get; private set; }

		[Persistent]
		[MappingOption("BP003")]
		[CodeAnalysisRuleInfo("DF185", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(ElseInCaseWhenCodeAnalyzer), true)]
		public CodeAnalysisRule ElseInCase { get; private set; }

		[Persistent]
		[MappingOption("BP004")]
		[CodeAnalysisRuleInfo("DF186", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(GotoUsageCodeAnalyzer), true)]
		public CodeAnalysisRule AvoidGoto { get; private set; }

		[Persistent]
		[MappingOption("BP005")]
		[CodeAnalysisRuleInfo("DF187", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(ColumnAliasesCodeAnalyzer), true)]
		public CodeAnalysisRule NoAliasForColumn { get; private set; }

		[Persistent]
		[MappingOption("BP006")]
		[CodeAnalysisRuleInfo("DF188", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(VariableLengthCodeAnalyzer), true)]
		public CodeAnalysisRule VariableNoLength { get; private set; }

		/// <summary>
		/// DF189 uses NoLengthVariableSqlTypeCodeAnalyzer, a different type from DF188's
		/// VariableLengthCodeAnalyzer, and unlike DF188 it has no mapping code.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF189", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(NoLengthVariableSqlTypeCodeAnalyzer), true)]
		public CodeAnalysisRule VariableSqlTypeWithNoLength { get; private set; }

		/// <summary>
		/// Here MappingOption (BP007) is written after the rule-info attribute, unlike DF184 to
		/// DF188. C# attaches the attributes the same way whatever order they are written in.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF190", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(NullableNotSpecifiedCodeAnalyzer), true)]
		[MappingOption("BP007")]
		public CodeAnalysisRule NullableNotSpecified { get; private set; }

		[Persistent]
		[MappingOption("BP008")]
		[CodeAnalysisRuleInfo("DF191", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(ProcedureWithoutResultCodeAnalyzer), true)]
		public CodeAnalysisRule ProcedureWithoutResult { get; private set; }

		/// <summary>
		/// DF192 carries BP010, filling the gap between BP009 at DF029 and BP011 at DF193 below.
		/// </summary>
		[Persistent]
		[MappingOption("BP010")]
		[CodeAnalysisRuleInfo("DF192", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(UpdateWithoutConditionCodeAnalyzer), true)]
		public CodeAnalysisRule UpdateWithoutCondition { get; private set; }

		[Persistent]
		[MappingOption("BP011")]
		[CodeAnalysisRuleInfo("DF193", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(ProcedureWithoutCompoundBlockCodeAnalyzer), true)]
		public CodeAnalysisRule ProcedureCompoundBlock { get; private set; }

		/// <summary>
		/// DF214 carries BP002 even though it follows BP011 in file order. Each BP code from BP001
		/// to BP013 appears exactly once in this class.
		/// </summary>
		[Persistent]
		[MappingOption("BP002")]
		[CodeAnalysisRuleInfo("DF214", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(DatabaseViewTableSchemaCodeAnalyzer), true)]
		public CodeAnalysisRule TableViewSchema { get; private set; }

		/// <summary>
		/// Last rule of the bugs group, with no mapping code. Moving a rule to another region
		/// changes nothing by itself; its CodeAnalysisRuleGroup argument must be changed for it to
		/// change group.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF215", CodeAnalysisRuleGroup.Bugs, ErrorCategory.Warning, typeof(LockingTableHintCodeAnalyzer), true)]
		public CodeAnalysisRule LockingTableHint { get; private set; }

		#endregion

		#region Probably a bug

		/// <summary>
		/// Probably-bug rules start here. Each rule in this group keeps Warning and a true final
		/// flag, and the group is set by CodeAnalysisRuleGroup.ProbablyBugs rather than by this
		/// region.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF004", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(SetOptionsInsideSqlRootineCodeAnalyzer), true)]
		public CodeAnalysisRule SetOptionsInsideSqlRoutine { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF005", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(NoForceplanCodeAnalyzer), true)]
		public CodeAnalysisRule SetForceplan { get; private set; }

		/// <summary>
		/// DF016 is the only DF01x ID in this group. Together with DF004 and DF005 above, it shows
		/// that low IDs are scattered across groups.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF016", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(ExecDsqlCodeAnalyzer), true)]
		public CodeAnalysisRule ExecDsql { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF027", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(RaiseErrorWithNowaitInTriggerCodeAnalyzer), true)]
		public CodeAnalysisRule RaiserrorWithNowaitInTrigger { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF051", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(FreeProcCacheCodeAnalyzer), true)]
		public CodeAnalysisRule DbccFreeProcCache { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF063", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(NoClusteredIndexCodeAnalyzer), true)]
		public CodeAnalysisRule NoClusteredIndexOnTable { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF074", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(RecompileHintCodeAnalyzer), true)]
		public CodeAnalysisRule UseRecompileHint { get; private set; }

		/// <summary>
		/// PF codes in this region run from PF001 to PF012 with PF007 absent. Each code is used
		/// once.
		/// </summary>
		[Persistent]
		[MappingOption("PF001")]
		[CodeAnalysisRuleInfo("DF203", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(SetOperationNotInCodeAnalyzer), true)]
		public CodeAnalysisRule NotInOperation { get; private set; }

		[Persistent]
		[MappingOption("PF002")]
		[CodeAnalysisRuleInfo("DF204", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(SetOperationInCodeAnalyzer), true)]
		public CodeAnalysisRule InOperation { get; private set; }

		[Persistent]
		[MappingOption("PF003")]
		[CodeAnalysisRuleInfo("DF205", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(JoinHintInSelectQueryCodeAnalyzer), true)]
		public CodeAnalysisRule JoinHint { get; private set; }

		[Persistent]
		[MappingOption("PF004")]
		[CodeAnalysisRuleInfo("DF206", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(PrintStatementInTriggerCodeAnalyzer), true)]
		public CodeAnalysisRule PrintInTrigger { get; private set; }

		/// <summary>
		/// DF207 takes PF006 and DF208 below takes PF005, so at this point PF codes do not follow
		/// DF order. Look a rule up by its code, not by its position.
		/// </summary>
		[Persistent]
		[MappingOption("PF006")]
		[CodeAnalysisRuleInfo("DF207", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(SelectStatementInsideTriggerCodeAnalyzer), true)]
		public CodeAnalysisRule SelectInTrigger { get; private set; }

		[Persistent]
		[MappingOption("PF005")]
		[CodeAnalysisRuleInfo("DF208", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(DdlInsideRoutineCodeAnalyzer), true)]
		public CodeAnalysisRule DdlInRoutine { get; private set; }

		/// <summary>
		/// DF209 and DF210 use two distinct analyzer types, UseSetNocountOnCodeAnalyzer and
		/// NotSetNocountOffCodeAnalyzer, and each has its own DF ID and PF code.
		/// </summary>
		[Persistent]
		[MappingOption("PF008")]
		[CodeAnalysisRuleInfo("DF209", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(UseSetNocountOnCodeAnalyzer), true)]
		public CodeAnalysisRule UseSetNocountOn { get; private set; }

		[Persistent]
		[MappingOption("PF009")]
		[CodeAnalysisRuleInfo("DF210", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(NotSetNocountOffCodeAnalyzer), true)]
		public CodeAnalysisRule SetNocountOff { get; private set; }

		[Persistent]
		[MappingOption("PF010")]
		[CodeAnalysisRuleInfo("DF211", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(IndexHintIsUsedCodeAnalyzer), true)]
		public CodeAnalysisRule IndexHintIsUsed { get; private set; }

		/// <summary>
		/// DF212 and DF213 end the PF series with PF011 and PF012, and here DF and PF order match
		/// one to one again.
		/// </summary>
		[Persistent]
		[MappingOption("PF011")]
		[CodeAnalysisRuleInfo("DF212", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(TableHintIsUsedCodeAnalyzer), true)]
		public CodeAnalysisRule TableHintIsUsed { get; private set; }

		[Persistent]
		[MappingOption("PF012")]
		[CodeAnalysisRuleInfo("DF213", CodeAnalysisRuleGroup.ProbablyBugs, ErrorCategory.Warning, typeof(QueryHintIsUsedCodeAnalyzer), true)]
		public CodeAnalysisRule QueryHintIsUsed { get; private set; }

		#endregion

		#region Deprecated

		/// <summary>
		/// Deprecated group begins. DF011 to DF062 carry no mapping code, while DF195 to DF202 each
		/// take a DP code.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF011", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(ReadWriteOperationsWithTextNTextImageDataCodeAnalyzer), true)]
		public CodeAnalysisRule ReadWriteUpdateText { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF012", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(SetuserCodeAnalyzer), true)]
		public CodeAnalysisRule Setuser { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF013", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(GrantDenyRevokeStatementCodeAnalyzer), true)]
		public CodeAnalysisRule GrantDenyRevokeAll { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF014", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(StringLiteralAliasCodeAnalyzer), true)]
		public CodeAnalysisRule StringLiteralAlias { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF015", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(SetFmtonlyCodeAnalyzer), true)]
		public CodeAnalysisRule SetFmtonly { get; private set; }

		/// <summary>
		/// DF018 skips DF016 and DF017, which are declared in other groups. The deprecated IDs form
		/// no unbroken block until DF195.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF018", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(SetRowCountCodeAnalyzer), true)]
		public CodeAnalysisRule SetRowcount { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF031", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(NonANSIJoinSyntaxCodeAnalyzer), true)]
		public CodeAnalysisRule NonAnsiJoinUsed { get; private set; }

		/// <summary>
		/// Unlike most properties here, DbccAnalyzer does not echo the name of its analyzer type,
		/// DbccLogDeprecatedInSqlServer2005CodeAnalyzer.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF045", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(DbccLogDeprecatedInSqlServer2005CodeAnalyzer), true)]
		public CodeAnalysisRule DbccAnalyzer { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF050", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(DeprecatedBackupOptionCodeAnalyzer), true)]
		public CodeAnalysisRule DeprecatedBackupOption { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF052", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(DatabaseOptionsDeprecatedCodeAnalyzer), true)]
		public CodeAnalysisRule DatabaseOptionDeprecated { get; private set; }

		/// <summary>
		/// DF053, DF054 and DF055 are consecutive IDs, each with its own analyzer type; none of
		/// them carries a mapping code.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF053", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(SystemProcedureIsDeprecatedCodeAnalyzer), true)]
		public CodeAnalysisRule SystemProcedureIsDeprecated { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF054", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(SystemTableViewIsDeprecatedCodeAnalyzer), true)]
		public CodeAnalysisRule SystemTableViewDeprecated { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF055", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(DeprecatedSystemFunctionsCodeAnalyzer), true)]
		public CodeAnalysisRule SystemFunctionIsDeprecated { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF056", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(ThreeFourPartNameColumnReferenceCodeAnalyzer), true)]
		public CodeAnalysisRule ThreeFourPartNameColumnReference { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF060", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(DeprecatedSetOptionsCodeAnalyzer), true)]
		public CodeAnalysisRule DeprecatedSetSettings { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF062", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(ColumnNameAliasCodeAnalyzer), true)]
		public CodeAnalysisRule DeprecatedStyleOfColumnNameAlias { get; private set; }

		/// <summary>
		/// DP codes start here and run DP001 to DP008 in step with DF195 to DF202, each code used
		/// once.
		/// </summary>
		[Persistent]
		[MappingOption("DP001")]
		[CodeAnalysisRuleInfo("DF195", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(FastFirstrowHintCodeAnalyzer), true)]
		public CodeAnalysisRule Fastfirstrow { get; private set; }

		[Persistent]
		[MappingOption("DP002")]
		[CodeAnalysisRuleInfo("DF196", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(IndexNameSyntaxDeprecatedCodeAnalyzer), true)]
		public CodeAnalysisRule IndexName { get; private set; }

		[Persistent]
		[MappingOption("DP003")]
		[CodeAnalysisRuleInfo("DF197", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(GroupByAllCodeAnalyzer), true)]
		public CodeAnalysisRule GroupByAll { get; private set; }

		[Persistent]
		[MappingOption("DP004")]
		[CodeAnalysisRuleInfo("DF198", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(ComputeClauseCodeAnalyzer), true)]
		public CodeAnalysisRule ComputeClause { get; private set; }

		[Persistent]
		[MappingOption("DP005")]
		[CodeAnalysisRuleInfo("DF199", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(OldStyleTopCodeAnalyzer), true)]
		public CodeAnalysisRule OldStyleTop { get; private set; }

		[Persistent]
		[MappingOption("DP006")]
		[CodeAnalysisRuleInfo("DF200", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(TableHintNoWithCodeAnalyzer), true)]
		public CodeAnalysisRule TableHintNoWith { get; private set; }

		/// <summary>
		/// DF201 and DF202 write MappingOption after the rule-info attribute, the reverse of DF195
		/// to DF200, with the same effect.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF201", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(NumberedProcedureUsedCodeAnalyzer), true)]
		[MappingOption("DP007")]
		public CodeAnalysisRule NumberedProcedure { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF202", CodeAnalysisRuleGroup.Deprecated, ErrorCategory.Warning, typeof(StringDataTypeCodeAnalyzer), true)]
		[MappingOption("DP008")]
		public CodeAnalysisRule StringDataTypes { get; private set; }

		#endregion

		#region Naming conventions

		/// <summary>
		/// The naming-convention group holds three rules. DF194 and DF216 carry BP012 and BP013,
		/// the last two codes of the BP series used in the bugs group, so BP codes are not tied to
		/// a single group.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF038", CodeAnalysisRuleGroup.NamingConventions, ErrorCategory.Warning, typeof(ConstrainWithSystemNameCodeAnalyzer), true)]
		public CodeAnalysisRule ConstraintWithSystemName { get; private set; }

		[Persistent]
		[MappingOption("BP012")]
		[CodeAnalysisRuleInfo("DF194", CodeAnalysisRuleGroup.NamingConventions, ErrorCategory.Warning, typeof(ProcedurePrefixCodeAnalyzer), true)]
		public CodeAnalysisRule ProcedurePrefix { get; private set; }

		[Persistent]
		[MappingOption("BP013")]
		[CodeAnalysisRuleInfo("DF216", CodeAnalysisRuleGroup.NamingConventions, ErrorCategory.Warning, typeof(FunctionPrefixCodeAnalyzer), true)]
		public CodeAnalysisRule FunctionPrefix { get; private set; }

		#endregion

		#region Potential performance issue

		/// <summary>
		/// Performance rules are not sorted by ID (DF069, DF072, DF028, DF039, DF041, DF158). DF069
		/// is the only rule in this group whose final flag is false.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF069", CodeAnalysisRuleGroup.Performance, ErrorCategory.Warning, typeof(IdentityBeginUsageCodeAnalyzer), false)]
		public CodeAnalysisRule UseOutputInsteadOfIdentity { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF072", CodeAnalysisRuleGroup.Performance, ErrorCategory.Warning, typeof(ExecuteAsCodeAnalyzer), true)]
		public CodeAnalysisRule UseExecuteAs { get; private set; }

		/// <summary>
		/// DF028's number sits among the low bug IDs, but its Performance argument is what assigns
		/// its group.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF028", CodeAnalysisRuleGroup.Performance, ErrorCategory.Warning, typeof(HardCodingDatabaseCodeAnalyzer), true)]
		public CodeAnalysisRule HardcodedDatabaseName { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF039", CodeAnalysisRuleGroup.Performance, ErrorCategory.Warning, typeof(TriggerSettingHasNoEffectCodeAnalyzer), true)]
		public CodeAnalysisRule SettingInTriggerNoEffect { get; private set; }

		[Persistent]
		[CodeAnalysisRuleInfo("DF041", CodeAnalysisRuleGroup.Performance, ErrorCategory.Warning, typeof(IsNumericCodeAnalyzer), true)]
		public CodeAnalysisRule AvoidIsnumeric { get; private set; }

		/// <summary>
		/// DF158 is the highest ID in this group and carries no mapping code. Like every rule
		/// property, it has a private setter that nothing in this class calls.
		/// </summary>
		[Persistent]
		[CodeAnalysisRuleInfo("DF158", CodeAnalysisRuleGroup.Performance, ErrorCategory.Warning, typeof(UnnamedParameterAfterNamedParameterCodeAnalyzer), true)]
		public CodeAnalysisRule UnnamedParameterAfterNamedParameter { get; private set; }

		#endregion
	}
}
