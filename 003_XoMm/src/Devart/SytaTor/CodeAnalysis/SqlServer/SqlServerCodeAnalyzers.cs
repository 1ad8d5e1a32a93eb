using Devart.Shell;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	/// <summary>
	/// The analyzers of <see cref="SqlServerRulesProfile"/> under the names its rules give them; each
	/// is the analyzer that checks the rule.
	/// </summary>
	internal static class SqlServerCodeAnalyzers {
		/// <summary>DF001</summary>
		internal class SelectIntoCodeAnalyzer : global::XoMm.QueryAtomIntoAnalyzer { public SelectIntoCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF002</summary>
		internal class GroupSortKeyWithConstantCodeAnalyzer : OrderByOrdinalCodeAnalyzer { public GroupSortKeyWithConstantCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF003</summary>
		internal class InsertWithValuesAndNoColumnListCodeAnalyzer : global::XoMm.InsertWithoutColumnListAnalyzer { public InsertWithValuesAndNoColumnListCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF004</summary>
		internal class SetOptionsInsideSqlRootineCodeAnalyzer : global::XoMm.ModuleSetOptionsAnalyzer { public SetOptionsInsideSqlRootineCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF005</summary>
		internal class NoForceplanCodeAnalyzer : global::XoMm.ForbiddenSetOptionAnalyzer { public NoForceplanCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF006</summary>
		internal class CreateIndexWithoutTypeSpecifierCodeAnalyzer : global::XoMm.IndexTypeNotSpecifiedAnalyzer { public CreateIndexWithoutTypeSpecifierCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF007</summary>
		internal class CastConvertWithoutLengthCodeAnalyzer : DataTypeCodeAnalyzer { public CastConvertWithoutLengthCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF008</summary>
		internal class IdentityUsedCodeAnalyzer : global::XoMm.ServerIdentityVariableAnalyzer { public IdentityUsedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF010</summary>
		internal class CursorScopeCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.SingleVariableAssignmentUsage { public CursorScopeCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF011</summary>
		internal class ReadWriteOperationsWithTextNTextImageDataCodeAnalyzer : TextStatementCodeAnalyzer { public ReadWriteOperationsWithTextNTextImageDataCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF012</summary>
		internal class SetuserCodeAnalyzer : global::XoMm.SetuserAnalyzer { public SetuserCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF013</summary>
		internal class GrantDenyRevokeStatementCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.PermissionStatementKeywordAnalyzer { public GrantDenyRevokeStatementCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF014</summary>
		internal class StringLiteralAliasCodeAnalyzer : global::XoMm.StringLiteralAliasAnalyzer { public StringLiteralAliasCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF015</summary>
		internal class SetFmtonlyCodeAnalyzer : global::XoMm.DateCorrelationOptimizationAnalyzer { public SetFmtonlyCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF016</summary>
		internal class ExecDsqlCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.DynamicSqlExecuteAnalyzer { public ExecDsqlCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF017</summary>
		internal class SetContextInfoCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.KeywordUsageAnalyzer { public SetContextInfoCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF018</summary>
		internal class SetRowCountCodeAnalyzer : global::XoMm.RestrictedSetOptionAnalyzer { public SetRowCountCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF026</summary>
		internal class SchemaNameCodeAnalyzer : MissingSchemaCodeAnalyzer { public SchemaNameCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF027</summary>
		internal class RaiseErrorWithNowaitInTriggerCodeAnalyzer : TriggerRaiseErrorOptionCodeAnalyzer { public RaiseErrorWithNowaitInTriggerCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF028</summary>
		internal class HardCodingDatabaseCodeAnalyzer : global::XoMm.DatabaseNameInObjectNameAnalyzer { public HardCodingDatabaseCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF029</summary>
		internal class MissingParameterCodeAnalyzer : global::XoMm.UnnamedRoutineArgumentAnalyzer { public MissingParameterCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF031</summary>
		internal class NonANSIJoinSyntaxCodeAnalyzer : ImplicitJoinCodeAnalyzer { public NonANSIJoinSyntaxCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF032</summary>
		internal class BeginEndBlockRecommendationCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.MissedSemicolonAnalyzer { public BeginEndBlockRecommendationCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF033</summary>
		internal class TopWithoutOrderByCodeAnalyzer : global::XoMm.TopWithoutOrderByAnalyzer { public TopWithoutOrderByCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF034</summary>
		internal class TooShortVariableCodeAnalyzer : global::XoMm.ShortStringTypeLengthAnalyzer { public TooShortVariableCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF035</summary>
		internal class DeleteWithoutWhereClauseCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.NakedDeleteStatementAnalyzer { public DeleteWithoutWhereClauseCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF036</summary>
		internal class UseTableVarInsteadOfTempCodeAnalyzer : global::XoMm.TemporaryTableCreationAnalyzer { public UseTableVarInsteadOfTempCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF037</summary>
		internal class GroupByWithoutAggregationCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.GroupByClauseWithoutAggregateExpressionAnalyzer { public GroupByWithoutAggregationCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF038</summary>
		internal class ConstrainWithSystemNameCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.ConstraintWithoutExplicitNameAnalyzer { public ConstrainWithSystemNameCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF039</summary>
		internal class TriggerSettingHasNoEffectCodeAnalyzer : global::XoMm.ModuleMultisetRoleAnalyzer { public TriggerSettingHasNoEffectCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF040</summary>
		internal class DistinctInAggregationFunctionCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.AggregateDuplicationOptionAnalyzer { public DistinctInAggregationFunctionCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF041</summary>
		internal class IsNumericCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.ONLYSHOWDEVIATIONS { public IsNumericCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF042</summary>
		internal class CharIndexCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.OmitDeprecatedFeature { public CharIndexCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF043</summary>
		internal class NoLockCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.UseNoLockQuerySelectAnalyzer { public NoLockCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF044</summary>
		internal class JoinWithSubqueryWithTopCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.JoinTablesShouldBeAliasedAnalyzer { public JoinWithSubqueryWithTopCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF045</summary>
		internal class DbccLogDeprecatedInSqlServer2005CodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.BackupHistoryParametersAnalyzer { public DbccLogDeprecatedInSqlServer2005CodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF046</summary>
		internal class AsteriskUsedCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.emptyColumnName { public AsteriskUsedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF047</summary>
		internal class TempTableOrTableVarIsNotUsedCodeAnalyzer : global::XoMm.UnusedTemporaryTableAnalyzer { public TempTableOrTableVarIsNotUsedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF048</summary>
		internal class VariableOrParameterIsNotReferencedCodeAnalyzer : UnusedVariableCodeAnalyzer { public VariableOrParameterIsNotReferencedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF049</summary>
		internal class OperationWithNullCodeAnalyzer : ConstantComparisonCodeAnalyzer { public OperationWithNullCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF050</summary>
		internal class DeprecatedBackupOptionCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.ConditionWithoutRecursiveClause { public DeprecatedBackupOptionCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF051</summary>
		internal class FreeProcCacheCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.COLLATEwasDepricated { public FreeProcCacheCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF052</summary>
		internal class DatabaseOptionsDeprecatedCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.DatabaseFileStreamOptionUsage { public DatabaseOptionsDeprecatedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF053</summary>
		internal class SystemProcedureIsDeprecatedCodeAnalyzer : global::XoMm.UnqualifiedProcedureAnalyzer { public SystemProcedureIsDeprecatedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF054</summary>
		internal class SystemTableViewIsDeprecatedCodeAnalyzer : global::XoMm.UnqualifiedTableAnalyzer { public SystemTableViewIsDeprecatedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF055</summary>
		internal class DeprecatedSystemFunctionsCodeAnalyzer : global::XoMm.UnqualifiedFunctionAnalyzer { public DeprecatedSystemFunctionsCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF056</summary>
		internal class ThreeFourPartNameColumnReferenceCodeAnalyzer : global::XoMm.ColumnNameWithSchemaAnalyzer { public ThreeFourPartNameColumnReferenceCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF059</summary>
		internal class OldStyleColumnAliasCodeAnalyzer : AliasAssignmentCodeAnalyzer { public OldStyleColumnAliasCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF060</summary>
		internal class DeprecatedSetOptionsCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.ObsoleteFeaturesAnalyzer { public DeprecatedSetOptionsCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF062</summary>
		internal class ColumnNameAliasCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.AliasWithoutAsKeywordAnalyzer { public ColumnNameAliasCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF063</summary>
		internal class NoClusteredIndexCodeAnalyzer : global::XoMm.TableIndexPresenceAnalyzer { public NoClusteredIndexCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF068</summary>
		internal class NoWaitForDelayCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.WaitForTimeInModuleAnalyzer { public NoWaitForDelayCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF069</summary>
		internal class IdentityBeginUsageCodeAnalyzer : global::XoMm.IdentityRetrievalAnalyzer { public IdentityBeginUsageCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF070</summary>
		internal class UseAliasForAllTableSourcesCodeAnalyzer : global::XoMm.MissingAliasAnalyzer { public UseAliasForAllTableSourcesCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF072</summary>
		internal class ExecuteAsCodeAnalyzer : global::XoMm.DynamicExecutionInModuleAnalyzer { public ExecuteAsCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF073</summary>
		internal class TableVariableInsteadOfTempCodeAnalyzer : global::XoMm.TableVariableAnalyzer { public TableVariableInsteadOfTempCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF074</summary>
		internal class RecompileHintCodeAnalyzer : global::XoMm.ProcedureOptionAnalyzer { public RecompileHintCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF076</summary>
		internal class Top100PercentCodeAnalyzer : global::XoMm.TopHundredPercentAnalyzer { public Top100PercentCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF077</summary>
		internal class AlterAssemblyProcedureSecurityCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.PermissionStatementInModuleAnalyzer { public AlterAssemblyProcedureSecurityCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF078</summary>
		internal class NonIsoComparisonCodeAnalyzer : global::XoMm.ComparisonOperatorAnalyzer { public NonIsoComparisonCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF158</summary>
		internal class UnnamedParameterAfterNamedParameterCodeAnalyzer : global::XoMm.PositionalArgumentAfterNamedAnalyzer { public UnnamedParameterAfterNamedParameterCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF184</summary>
		internal class CursorDeclarationStyleCodeAnalyzer : global::XoMm.IsoCursorDeclarationAnalyzer { public CursorDeclarationStyleCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF185</summary>
		internal class ElseInCaseWhenCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.CaseDefaultBranchTokenAnalyzer { public ElseInCaseWhenCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF186</summary>
		internal class GotoUsageCodeAnalyzer : global::XoMm.GotoStatementAnalyzer { public GotoUsageCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF187</summary>
		internal class ColumnAliasesCodeAnalyzer : global::XoMm.MissingColumnAliasAnalyzer { public ColumnAliasesCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF188</summary>
		internal class VariableLengthCodeAnalyzer : global::XoMm.SqlTypeAnalyzer { public VariableLengthCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF189</summary>
		internal class NoLengthVariableSqlTypeCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.MONEYSqlTypeUsage { public NoLengthVariableSqlTypeCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF190</summary>
		internal class NullableNotSpecifiedCodeAnalyzer : global::XoMm.ColumnNullabilityAnalyzer { public NullableNotSpecifiedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF192</summary>
		internal class UpdateWithoutConditionCodeAnalyzer : global::XoMm.UpdateWithoutWhereAnalyzer { public UpdateWithoutConditionCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF193</summary>
		internal class ProcedureWithoutCompoundBlockCodeAnalyzer : ProcedureBodyBlockCodeAnalyzer { public ProcedureWithoutCompoundBlockCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF194</summary>
		internal class ProcedurePrefixCodeAnalyzer : ProcedureNamePrefixCodeAnalyzer { public ProcedurePrefixCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF195</summary>
		internal class FastFirstrowHintCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.TableHintsRequireWithKeywordAnalyzer { public FastFirstrowHintCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF196</summary>
		internal class IndexNameSyntaxDeprecatedCodeAnalyzer : global::XoMm.OldStyleDropIndexAnalyzer { public IndexNameSyntaxDeprecatedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF197</summary>
		internal class GroupByAllCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.GroupByKeywordAnalyzer { public GroupByAllCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF198</summary>
		internal class ComputeClauseCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.JunkInsideComputeClauseAnalyzer { public ComputeClauseCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF199</summary>
		internal class OldStyleTopCodeAnalyzer : global::XoMm.OldStyleTopAnalyzer { public OldStyleTopCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF200</summary>
		internal class TableHintNoWithCodeAnalyzer : global::XoMm.WithTableHintAnalyzer { public TableHintNoWithCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF201</summary>
		internal class NumberedProcedureUsedCodeAnalyzer : ExecCountCodeAnalyzer { public NumberedProcedureUsedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF202</summary>
		internal class StringDataTypeCodeAnalyzer : global::XoMm.DeprecatedStringTypeAnalyzer { public StringDataTypeCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF203</summary>
		internal class SetOperationNotInCodeAnalyzer : global::XoMm.InOperationSubqueryAnalyzer { public SetOperationNotInCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF204</summary>
		internal class SetOperationInCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.InSubqueryAnalyzer { public SetOperationInCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF205</summary>
		internal class JoinHintInSelectQueryCodeAnalyzer : global::XoMm.JoinHintAnalyzer { public JoinHintInSelectQueryCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF206</summary>
		internal class PrintStatementInTriggerCodeAnalyzer : global::XoMm.TriggerPrintAnalyzer { public PrintStatementInTriggerCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF207</summary>
		internal class SelectStatementInsideTriggerCodeAnalyzer : global::XoMm.TriggerSelectResultAnalyzer { public SelectStatementInsideTriggerCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF208</summary>
		internal class DdlInsideRoutineCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.NotUseConvertStatementAnalyzer { public DdlInsideRoutineCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF209</summary>
		internal class UseSetNocountOnCodeAnalyzer : global::XoMm.MissingSetNoCountOnAnalyzer { public UseSetNocountOnCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF210</summary>
		internal class NotSetNocountOffCodeAnalyzer : global::XoMm.RemoteProcSetOffAnalyzer { public NotSetNocountOffCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF211</summary>
		internal class IndexHintIsUsedCodeAnalyzer : global::XoMm.IndexHintAnalyzer { public IndexHintIsUsedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF212</summary>
		internal class TableHintIsUsedCodeAnalyzer : global::XoMm.TableHintStyleAnalyzer { public TableHintIsUsedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF213</summary>
		internal class QueryHintIsUsedCodeAnalyzer : QueryHintCodeAnalyzer { public QueryHintIsUsedCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF214</summary>
		internal class DatabaseViewTableSchemaCodeAnalyzer : global::XoMm.ObjectNameWithoutSchemaAnalyzer { public DatabaseViewTableSchemaCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF215</summary>
		internal class LockingTableHintCodeAnalyzer : global::XoMm.KeywordTokenAnalyzer { public LockingTableHintCodeAnalyzer(IIocContainer c) : base(c) { } }

		/// <summary>DF216</summary>
		internal class FunctionPrefixCodeAnalyzer : global::SQLCleanLib.SqlModuleAnalyzers.FunctionNamePrefixAnalyzer { public FunctionPrefixCodeAnalyzer(IIocContainer c) : base(c) { } }
	}
}
