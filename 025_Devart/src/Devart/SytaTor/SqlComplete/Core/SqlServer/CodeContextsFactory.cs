/*
 * Sets up SQL Server code-completion contexts by mapping each CodeContexts value to a configured
 * ICodeContext. A static constructor runs once, before this derived factory is first used, and
 * adjusts the base factory's registrations for several context types through static helpers. At
 * run time CreateContext switches on the requested value. It builds either a specialized context
 * class or a generic CodeContext configured with one or more DeclarationType masks, sets extra
 * properties or types on some of them, and returns the object. Any value the switch does not name
 * goes to the base factory's own CreateContext.
 */
using Devart.SytaTor;
using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete;
using Devart.SytaTor.SqlComplete.Core.ContextDetection;
using Devart.SytaTor.SqlComplete.Core.Contexts;
using Devart.SytaTor.SqlComplete.Core.Features.Common;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Contexts;
using Devart.Shell;
using System;
using System.Collections;
using System.Data;
using System.Linq;

namespace Devart.SytaTor.SqlComplete.Core.SqlServer
{
	/// <summary>
	/// This class has the same name as the base class it derives from, so the base is written fully
	/// qualified throughout the file. An unqualified CodeContextsFactory here means this derived
	/// class. The class holds no instance state of its own: its behaviour comes from the static
	/// registrations and the CreateContext override.
	/// </summary>
	internal class CodeContextsFactory : Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory
	{
		/// <summary>
		/// C# runs a static constructor once, before the first instance is created or any static
		/// member is used. These registrations are therefore in place before CreateContext can run
		/// on any factory of this type. The helpers are static base-class methods keyed by a
		/// context Type, so their effect is not tied to one factory instance. Every addition below
		/// is issued before every removal, so where the two touch the same context type, the
		/// removal is applied second.
		/// </summary>
		static CodeContextsFactory()
		{
			// SelectColumnContext is adjusted in both directions: this call adds CteTable, Schema,
			// TableValuedFunction and SystemVariable in the first mask slot and LinkedServer in
			// the second, while a later call removes BuiltInTableFunction. Each slot takes its own
			// mask or null, so the position of a flag matters as much as the flag itself.
			Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory.AddTypesToContext(typeof(SelectColumnContext), DeclarationType.CteTable | DeclarationType.Schema | DeclarationType.TableValuedFunction | DeclarationType.SystemVariable, DeclarationType.LinkedServer, null, null);
			Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory.AddTypesToContext(typeof(DefaultValueContext), DeclarationType.Schema | DeclarationType.SystemVariable, null, null, null);
			Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory.AddTypesToContext(typeof(SynonymCodeContext), DeclarationType.Schema, null, null, null);
			Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory.AddTypesToContext(typeof(DmlSelectListContext), DeclarationType.LinkedServer | DeclarationType.Server, null, null, null);
			// DataTypeContext gets Database in the second slot here, and a removal below names
			// Database in the first slot. The two calls use different slots, so check both
			// positions before editing either one.
			Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory.AddTypesToContext(typeof(DataTypeContext), null, DeclarationType.Database, null, null);
			// ExpressionContext is the only context here that gains data-type kinds,
			// SystemDataType and ClrDataType, in its first slot.
			Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory.AddTypesToContext(typeof(ExpressionContext), DeclarationType.SystemDataType | DeclarationType.ClrDataType, null, null, null);
			Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory.RemoveTypesFromContext(typeof(SelectColumnContext), DeclarationType.BuiltInTableFunction, null, null);
			Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory.RemoveTypesFromContext(typeof(DataTypeContext), DeclarationType.Database, null, null);
			// OrderByContext and the window variant on the next line get identical removals, with
			// SelectListAlias in the first and third slots and null in the second. Keep the two
			// lines in step when one of them changes.
			Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory.RemoveTypesFromContext(typeof(OrderByContext), DeclarationType.SelectListAlias, null, DeclarationType.SelectListAlias);
			Devart.SytaTor.SqlComplete.Core.ContextDetection.CodeContextsFactory.RemoveTypesFromContext(typeof(OrderByWindowContext), DeclarationType.SelectListAlias, null, DeclarationType.SelectListAlias);
		}

		/// <summary>
		/// The container is passed unchanged to the base constructor, and nothing else happens at
		/// construction time.
		/// </summary>
		public CodeContextsFactory(Devart.Shell.IIocContainer iContainer) : 
				base(iContainer)
		{
		}

		/// <summary>
		/// Each call builds a new context object; this method neither caches nor reuses one.
		/// Specialized classes are used for contexts that need logic of their own. Many simple
		/// cases build a plain CodeContext with one, two or three DeclarationType masks, and every
		/// case passes the requested value as the first constructor argument. A few cases then
		/// change the new object through SetProperty or AddType before it is returned.
		/// </summary>
		public override ICodeContext CreateContext(CodeContexts anContextType, string conn = null)
		{
            // Every case assigns this variable, including default. C#'s definite-assignment rule
            // rejects any new case that reaches the return below without setting it.
            ICodeContext resCodeContext;
            switch (anContextType)
            {
                case CodeContexts.AddOffsetFetch:
                    // AddOffsetFetch is constructed through the same single-argument pattern as
                    // the specialized classes that follow.
                    resCodeContext = new AddOffsetFetch(anContextType);
                    break;
                case CodeContexts.DeleteFrom:
                    // DeleteFrom and InsertInto have their own classes, separate from Delete and
                    // Insert further down, which build MultiOwnerTableDmlContext and
                    // SqlIntoContext instead.
                    resCodeContext = new DeleteFromContext(anContextType);
                    break;
                case CodeContexts.InsertInto:
                    resCodeContext = new InsertIntoContext(anContextType);
                    break;
                case CodeContexts.Dml:
                    // Dml and LocalVariable build a CodeContext with the same single mask,
                    // Variable | Parameter. They differ only in the CodeContexts value passed to
                    // the constructor.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Variable | DeclarationType.Parameter));
                    break;
                case CodeContexts.Openquery:
                    // The three OPENQUERY values each map to a separate class, so each position
                    // gets its own context logic.
                    resCodeContext = new OpenQueryContext(anContextType);
                    break;
                case CodeContexts.OpenqueryOpen:
                    resCodeContext = new OpenQueryOpenContext(anContextType);
                    break;
                case CodeContexts.OpenqueryOption:
                    resCodeContext = new OpenQueryOptionContext(anContextType);
                    break;
                case CodeContexts.Select:
                    // Select and SelectFrom use different classes, SqlSelectContext and
                    // SelectFromContext, even though both relate to the same statement.
                    resCodeContext = new SqlSelectContext(anContextType);
                    break;
                case CodeContexts.SelectFrom:
                    resCodeContext = new SelectFromContext(anContextType);
                    break;
                case CodeContexts.Join:
                    resCodeContext = new JoinContext(anContextType);
                    break;
                case CodeContexts.Update:
                    // Update gets a SQL Server specific class here rather than a generic
                    // CodeContext.
                    resCodeContext = new SqlServerUpdateContext(anContextType);
                    break;
                case CodeContexts.Owner:
                    // Owner, EqualTable and ObjectAnyTable pass the same Table | View | Schema |
                    // Database mask. Catalog and ObjectTable use the same set without View.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.SelectColumn:
                // Both values fall through to one SqlSelectColumnContext, and the value actually
                // requested is still passed to it.
                case CodeContexts.SelectColumns:
                    resCodeContext = new SqlSelectColumnContext(anContextType);
                    break;
                case CodeContexts.DmlSelect:
                    resCodeContext = new SqlDmlSelectListContext(anContextType);
                    break;
                case CodeContexts.Delete:
                    // Delete uses MultiOwnerTableDmlContext, unlike DeleteFrom above, so the two
                    // delete-related values are completed by different classes.
                    resCodeContext = new MultiOwnerTableDmlContext(anContextType);
                    break;
                case CodeContexts.TableOrView:
                    resCodeContext = new TableOrViewContext(anContextType);
                    break;
                case CodeContexts.SetClause:
                    resCodeContext = new SetClauseContext(anContextType);
                    break;
                case CodeContexts.SetClauseColumn:
                    resCodeContext = new SetClauseColumnContext(anContextType);
                    break;
                case CodeContexts.EqualTable:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.EqualColumn:
                    // EqualColumn uses the three-argument constructor with a TypesTree value as
                    // the last argument. ObjectColumnOwner further down has the same first two
                    // masks but passes Table | View as its third argument.
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Column, (DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database), CodeContext.TypesTree.TableSourceTypes);
                    break;
                case CodeContexts.SetClauseSelect:
                    resCodeContext = new SetClauseSelectContext(anContextType);
                    break;
                case CodeContexts.OpenJson:
                    resCodeContext = new OpenJsonContext(anContextType);
                    break;
                case CodeContexts.OpenRowset:
                    resCodeContext = new OpenRowsetContext(anContextType);
                    // OpenRowset and OpenDatasource share OpenRowsetContext, and only OpenRowset
                    // gets PlaceKeywordsFirst set. Property keys are plain strings the compiler
                    // cannot check, so a misspelled key is not reported at build time.
                    resCodeContext.SetProperty("PlaceKeywordsFirst", true);
                    break;
                case CodeContexts.OpenDatasource:
                    resCodeContext = new OpenRowsetContext(anContextType);
                    break;
                case CodeContexts.Synonym:
                    resCodeContext = new SqlSynonymContext(anContextType);
                    break;
                case CodeContexts.ObjectSynonym:
                    // ObjectSynonym uses the same class as Synonym, with Database passed through a
                    // second constructor overload.
                    resCodeContext = new SqlSynonymContext(anContextType, DeclarationType.Database);
                    break;
                case CodeContexts.Catalog:
                    // Catalog names the same set as Owner minus View, so views are not part of
                    // this context's mask.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Table | DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.LinkedServer:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.LinkedServer);
                    break;
                case CodeContexts.ObjectOwner:
                    // ObjectOwnerContext receives Schema | Database, two kinds at a different
                    // level from the objects listed in the cases around it.
                    resCodeContext = new ObjectOwnerContext(anContextType, (DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.OwnerProcedure:
                    resCodeContext = new OwnerProcedureContext(anContextType);
                    break;
                case CodeContexts.OwnerForeignTable:
                    resCodeContext = new SchemaForeignTableContext(anContextType);
                    break;
                case CodeContexts.OwnerFunction:
                    resCodeContext = new SqlFunctionContext(anContextType);
                    break;
                case CodeContexts.Column:
                    // Column combines Column with Database, Schema and Table, without View.
                    // LocalColumn below builds on this exact mask.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Column | DeclarationType.Database | DeclarationType.Schema | DeclarationType.Table));
                    break;
                case CodeContexts.LocalColumn:
                    // LocalColumn builds the Column context by calling this same method, then
                    // widens it with Variable and a Database mask through AddType. The inner call
                    // passes CodeContexts.Column, so the returned object was constructed with
                    // Column as its context value, not LocalColumn. The call is virtual, so a
                    // subclass that overrides CreateContext would supply the Column context here.
                    resCodeContext = CreateContext(CodeContexts.Column);
                    resCodeContext.AddType((DeclarationType.Variable), (DeclarationType.Database));
                    break;
                case CodeContexts.AlterTableTarget:
                    resCodeContext = new AlterTableTargetContext(anContextType);
                    break;
                case CodeContexts.ObjectXmlSchemaCollection:
                    // ObjectNameContext is built either with a mask alone or with an integer
                    // followed by a mask. The procedure, table-function, view and trigger cases
                    // below all use the integer overload with 4.
                    resCodeContext = new ObjectNameContext(anContextType, DeclarationType.XmlSchemaCollection | DeclarationType.Schema);
                    break;
                case CodeContexts.Sequence:
                    resCodeContext = new SqlServerSequenceContext(anContextType);
                    break;
                case CodeContexts.Expression:
                    resCodeContext = new SqlExpressionContext(anContextType);
                    break;
                case CodeContexts.Instead:
                    resCodeContext = new InsteadContext(anContextType);
                    break;
                case CodeContexts.View:
                    resCodeContext = new ViewContext(anContextType);
                    break;
                case CodeContexts.Table:
                    // Table, Procedure, TableFunction, Defaults, Rule and NextValueForObject share
                    // a two-mask shape whose second mask is always Schema | Database. For example,
                    // Table passes Table | Schema first and Schema | Database second.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Table | DeclarationType.Schema), (DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.Function:
                    // Function, unlike TableFunction just below, passes only one mask and leaves
                    // Database out of it.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Function | DeclarationType.TableValuedFunction | DeclarationType.Schema));
                    break;
                case CodeContexts.Procedure:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Procedure | DeclarationType.Schema | DeclarationType.Database), (DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.TableFunction:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.TableValuedFunction | DeclarationType.Schema), (DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.Assembly:
                    resCodeContext = new SqlAssemblyContext(anContextType);
                    break;
                case CodeContexts.IfAssembly:
                    resCodeContext = new IfSqlAssemblyContext(anContextType);
                    break;
                case CodeContexts.Variable:
                    // Variable covers more kinds than LocalVariable: CursorVariable,
                    // CursorParameter and ChangeSourceFunction join Variable and Parameter.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.CursorVariable | DeclarationType.CursorParameter | DeclarationType.ChangeSourceFunction));
                    break;
                case CodeContexts.Cursor:
                    // Cursor gets a dedicated SQL Server class rather than a generic CodeContext.
                    resCodeContext = new SqlServerCursorContext(anContextType);
                    break;
                case CodeContexts.ObjectProcedure:
                    // Each Object case in this run is paired with a Local case that passes the
                    // same 4 and the same mask to LocalObjectNameContext. Keep each pair's
                    // arguments in step when editing either one.
                    resCodeContext = new ObjectNameContext(anContextType, 4, DeclarationType.Procedure);
                    break;
                case CodeContexts.LocalObjectProcedure:
                    resCodeContext = new LocalObjectNameContext(anContextType, 4, DeclarationType.Procedure);
                    break;
                case CodeContexts.ObjectTableFunction:
                    resCodeContext = new ObjectNameContext(anContextType, 4, DeclarationType.Function | DeclarationType.TableValuedFunction);
                    break;
                case CodeContexts.LocalObjectTableFunction:
                    resCodeContext = new LocalObjectNameContext(anContextType, 4, DeclarationType.Function | DeclarationType.TableValuedFunction);
                    break;
                case CodeContexts.ObjectView:
                    resCodeContext = new ObjectNameContext(anContextType, 4, DeclarationType.View);
                    break;
                case CodeContexts.LocalObjectView:
                    resCodeContext = new LocalObjectNameContext(anContextType, 4, DeclarationType.View);
                    break;
                case CodeContexts.ObjectTrigger:
                    resCodeContext = new ObjectNameContext(anContextType, 4, DeclarationType.Trigger | DeclarationType.DdlTrigger);
                    break;
                case CodeContexts.LocalObjectTrigger:
                    resCodeContext = new LocalObjectNameContext(anContextType, 4, DeclarationType.Trigger | DeclarationType.DdlTrigger);
                    break;
                case CodeContexts.Insert:
                    // Insert uses SqlIntoContext, while InsertInto above has a class of its own.
                    resCodeContext = new SqlIntoContext(anContextType);
                    break;
                case CodeContexts.Truncate:
                    // Truncate, CreateTable, CreateProcedure, CreateFunction and CreateView use
                    // the mask-only ObjectNameContext overload. Of these, only Truncate also
                    // includes Database in its mask.
                    resCodeContext = new ObjectNameContext(anContextType, DeclarationType.Table | DeclarationType.Database);
                    break;
                case CodeContexts.ObjectColumn:
                    // The four TableObjectContext cases differ only in their mask: Column,
                    // Constraints | Index, CheckConstraint | ForeignKey, or Trigger.
                    resCodeContext = new TableObjectContext(anContextType, DeclarationType.Column);
                    break;
                case CodeContexts.ObjectIndex:
                    resCodeContext = new TableObjectContext(anContextType, DeclarationType.Constraints | DeclarationType.Index);
                    break;
                case CodeContexts.ObjectConstraint:
                    resCodeContext = new TableObjectContext(anContextType, DeclarationType.CheckConstraint | DeclarationType.ForeignKey);
                    break;
                case CodeContexts.ObjectTableTrigger:
                    resCodeContext = new TableObjectContext(anContextType, DeclarationType.Trigger);
                    break;
                case CodeContexts.CreateTable:
                    resCodeContext = new ObjectNameContext(anContextType, DeclarationType.Table);
                    break;
                case CodeContexts.CreateProcedure:
                    resCodeContext = new ObjectNameContext(anContextType, DeclarationType.Procedure);
                    break;
                case CodeContexts.CreateFunction:
                    resCodeContext = new ObjectNameContext(anContextType, DeclarationType.Function | DeclarationType.TableValuedFunction);
                    break;
                case CodeContexts.CreateView:
                    resCodeContext = new ObjectNameContext(anContextType, DeclarationType.View);
                    break;
                case CodeContexts.Label:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Label);
                    break;
                case CodeContexts.LocalVariable:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Variable | DeclarationType.Parameter);
                    break;
                case CodeContexts.DbccCommand:
                    resCodeContext = new DbccContext(anContextType);
                    break;
                case CodeContexts.SystemDataType:
                    resCodeContext = new SystemDataTypeContext(anContextType);
                    // SystemDataType and IntoDataType share SystemDataTypeContext, but only
                    // SystemDataType gets ClrDataType | Schema added, with a Database mask, after
                    // construction. AlterType uses the separate limited class below.
                    resCodeContext.AddType(DeclarationType.ClrDataType | DeclarationType.Schema, DeclarationType.Database);
                    break;
                case CodeContexts.IntoDataType:
                    resCodeContext = new SystemDataTypeContext(anContextType);
                    break;
                case CodeContexts.AlterType:
                    resCodeContext = new SqlSystemDataTypeContextLimited(anContextType);
                    break;
                case CodeContexts.Role:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Role);
                    break;
                case CodeContexts.ApplicationRole:
                    // ApplicationRole, Contract, Service, Route, MessageType and several others
                    // pass Database as a second mask. Role, Login and similar cases pass only one.
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ApplicationRole, DeclarationType.Database);
                    break;
                case CodeContexts.Assemblies:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Assembly);
                    break;
                case CodeContexts.AsymmetricKeys:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.AsymmetricKey);
                    break;
                case CodeContexts.BrokerPriority:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.BrokerPriority);
                    break;
                case CodeContexts.Certificate:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Certificate);
                    break;
                case CodeContexts.Contract:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Contract, DeclarationType.Database);
                    break;
                case CodeContexts.Credentials:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Credential);
                    break;
                case CodeContexts.CryptographicProviders:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.CryptographicProvider);
                    break;
                case CodeContexts.DatabaseAuditSpecification:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.AuditSpecification);
                    break;
                case CodeContexts.Defaults:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Default | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database);
                    break;
                case CodeContexts.Endpoint:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Endpoint);
                    break;
                case CodeContexts.EventNotification:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.EventNotification);
                    break;
                case CodeContexts.EventSession:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.EventSession);
                    break;
                case CodeContexts.Queue:
                    // Queue folds Schema and Database into its single mask instead of using a
                    // second mask like Defaults and Rule.
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Queue | DeclarationType.Schema | DeclarationType.Database);
                    break;
                case CodeContexts.FullTextCatalog:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.FulltextCatalog);
                    break;
                case CodeContexts.FullTextStoplist:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.FulltextStoplist, DeclarationType.Database);
                    break;
                case CodeContexts.ObjectFullTextStoplist:
                    // FullTextStoplist passes Database as a separate second mask, while
                    // ObjectFullTextStoplist folds Database into its single mask alongside
                    // FulltextStoplist.
                    resCodeContext = new CodeContext(anContextType, DeclarationType.FulltextStoplist | DeclarationType.Database);
                    break;
                case CodeContexts.Index:
                    // Index uses three masks: Index, then Schema | Database | Table | View, then
                    // Table | View. ObjectColumnOwner, ObjectIndexStatistics,
                    // ObjectTableStatistics and ObjectColumnStatistics follow the same three-mask
                    // shape with different first masks.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Index), (DeclarationType.Schema | DeclarationType.Database | DeclarationType.Table | DeclarationType.View), (DeclarationType.Table | DeclarationType.View));
                    break;
                case CodeContexts.IndexColumn:
                    resCodeContext = new IndexColumnContext(anContextType);
                    break;
                case CodeContexts.ObjectAnyTable:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.ObjectColumnOwner:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Column), (DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database), (DeclarationType.Table | DeclarationType.View));
                    break;
                case CodeContexts.ObjectTableAndFunction:
                    resCodeContext = new SqlFunctionContext(anContextType);
                    // ObjectTableAndFunction reads OwnersTypeFilter from the object just created,
                    // so Table and View are added with the SqlFunctionContext's own owner filter
                    // value. This is why AddType must follow construction. OwnerFunction builds
                    // the same class without this addition.
                    resCodeContext.AddType(DeclarationType.Table | DeclarationType.View, resCodeContext.OwnersTypeFilter);
                    break;
                case CodeContexts.BuiltInFunction:
                    // This is the only case that passes a KeywordFilter to the CodeContext
                    // constructor, here ExcludeFunction. It also sets ParameterInfoAllowed through
                    // the same string-keyed SetProperty.
                    resCodeContext = new CodeContext(anContextType, DeclarationType.BuiltInFunction, KeywordFilter.ExcludeFunction);
                    resCodeContext.SetProperty("ParameterInfoAllowed", true);
                    break;
                case CodeContexts.ObjectIndexStatistics:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Statistic | DeclarationType.Index), (DeclarationType.View | DeclarationType.Table | DeclarationType.Schema | DeclarationType.Database), (DeclarationType.Table | DeclarationType.View));
                    break;
                case CodeContexts.ObjectTable:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Table | DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.ObjectPartitionScheme:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.PartitionScheme | DeclarationType.FileGroup), DeclarationType.Database);
                    break;
                case CodeContexts.FileGroup:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.FileGroup, DeclarationType.Database);
                    break;
                case CodeContexts.Login:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Login);
                    break;
                case CodeContexts.MessageType:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.MessageType, DeclarationType.Database);
                    break;
                case CodeContexts.PartitionFunction:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.PartitionFunction);
                    break;
                case CodeContexts.PartitionScheme:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.PartitionScheme);
                    break;
                case CodeContexts.RemoteServiceBinding:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.RemoteServiceBinding);
                    break;
                case CodeContexts.ResourcePool:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ResourcePool);
                    break;
                case CodeContexts.Route:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Route, DeclarationType.Database);
                    break;
                case CodeContexts.Rule:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Rule | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database);
                    break;
                case CodeContexts.ServerAudit:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ServerAudit);
                    break;
                case CodeContexts.ServerAuditSpecification:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ServerAuditSpecification);
                    break;
                case CodeContexts.Service:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Service, DeclarationType.Database);
                    break;
                case CodeContexts.NextValueForObject:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Sequence | DeclarationType.Schema, DeclarationType.Schema | DeclarationType.Database);
                    break;
                case CodeContexts.NextValueFor:
                    // NextValueForObject above keeps Schema | Database as a second mask, while
                    // NextValueFor folds both into one mask with Sequence.
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Sequence | DeclarationType.Schema | DeclarationType.Database);
                    break;
                case CodeContexts.ObjectModule:
                    // ObjectModule groups routines, triggers and assemblies together with Schema
                    // and Database in one mask.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Function | DeclarationType.TableValuedFunction | DeclarationType.Procedure | DeclarationType.Trigger | DeclarationType.DdlTrigger | DeclarationType.Assembly | DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.ObjectTableStatistics:
                    // ObjectTableStatistics is the only case here whose masks include Synonym, in
                    // both the first and the second mask.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Statistic | DeclarationType.Table | DeclarationType.View | DeclarationType.Synonym | DeclarationType.Schema), (DeclarationType.Synonym | DeclarationType.Table | DeclarationType.View | DeclarationType.Schema | DeclarationType.Database), (DeclarationType.Table | DeclarationType.View));
                    break;
                case CodeContexts.SymmetricKey:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.SymmetricKey);
                    break;
                case CodeContexts.AnyObject:
                    // AnyObject names more flags in one mask than any other case, covering tables,
                    // views, routines, built-in functions, schemas, databases and servers.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Table | DeclarationType.View | DeclarationType.Function | DeclarationType.TableValuedFunction | DeclarationType.Procedure | DeclarationType.BuiltInFunction | DeclarationType.BuiltInTableFunction | DeclarationType.Schema | DeclarationType.Database | DeclarationType.LinkedServer | DeclarationType.Server));
                    break;
                case CodeContexts.ObjectTriggerAll:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Trigger | DeclarationType.DdlTrigger | DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.ObjectTrigger3part:
                    // ObjectTriggerAll puts Schema and Database into one mask. ObjectTrigger3part
                    // keeps Database out of its first mask and passes Database | Schema as the
                    // second.
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Trigger | DeclarationType.DdlTrigger | DeclarationType.Schema), (DeclarationType.Database | DeclarationType.Schema));
                    break;
                case CodeContexts.JoinCondition:
                    resCodeContext = new JoinConditionContext(anContextType);
                    break;
                case CodeContexts.ObjectUser:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.User, DeclarationType.Database);
                    break;
                case CodeContexts.IndexedView:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.View | DeclarationType.Schema | DeclarationType.Database));
                    break;
                case CodeContexts.WorkloadGroup:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.WorkloadGroup);
                    break;
                case CodeContexts.AvailabilityGroup:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.AvailabilityGroup);
                    break;
                case CodeContexts.SearchPropertyList:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.SearchPropertyList);
                    break;
                case CodeContexts.Options:
                    resCodeContext = new OptionsContext(anContextType);
                    break;
                case CodeContexts.QueryStore:
                    resCodeContext = new QueryStoreContext(anContextType);
                    break;
				case CodeContexts.DefaultConstraint:
					resCodeContext = new DefaultConstraintContext(anContextType);
					break;
                case CodeContexts.ExternalTable:
                    resCodeContext = new ExternalTableContext(anContextType);
                    break;
                case CodeContexts.LocalDefault:
                    resCodeContext = new LocalDefaultContext(anContextType);
                    break;
                case CodeContexts.ObjectStoredProcedureDbUpdateChecks:
                    resCodeContext = new ObjectStoredProcedureDbUpdateChecksContext(anContextType);
                    break;
                case CodeContexts.LocalSelectColumn:
                    resCodeContext = new SelectColumnContext(anContextType);
                    // LocalSelectColumn uses the plain SelectColumnContext, the type the static
                    // constructor adjusts, rather than the SqlSelectColumnContext used for
                    // SelectColumn. It also sets CorrelatedLocalOwners on the new object.
                    resCodeContext.SetProperty("CorrelatedLocalOwners", true);
                    break;
                case CodeContexts.SubquerySelect:
                    // SubquerySelect adds Database to the Variable | Parameter mask used by Dml
                    // and LocalVariable.
                    resCodeContext = new CodeContext(anContextType, DeclarationType.Variable | DeclarationType.Parameter | DeclarationType.Database);
                    break;
                case CodeContexts.AggregateFunction:
                    resCodeContext = new AggregateFunctionContext(anContextType);
                    break;
                case CodeContexts.SqlOleDbProvider:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.SqlServerOleDbProvider);
                    break;
                case CodeContexts.UserRole:
                    // UserRole combines the User and Role kinds that ObjectUser and Role cover
                    // separately, with Database as the second mask.
                    resCodeContext = new CodeContext(anContextType, DeclarationType.User | DeclarationType.Role, DeclarationType.Database);
                    break;
                case CodeContexts.ShowStatistics:
                    resCodeContext = new ShowStatisticsContext(anContextType);
                    break;
                case CodeContexts.ObjectColumnStatistics:
                    resCodeContext = new CodeContext(anContextType, (DeclarationType.Index | DeclarationType.Statistic | DeclarationType.Column), (DeclarationType.Database | DeclarationType.Schema | DeclarationType.Table | DeclarationType.View), (DeclarationType.Table | DeclarationType.View));
                    break;
                case CodeContexts.ColumnMasterKey:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ColumnMasterKey, DeclarationType.Database);
                    break;
                case CodeContexts.SqlGroupBy:
                    // SqlGroupByContext takes a second argument, which is null here.
                    resCodeContext = new SqlGroupByContext(anContextType, null);
                    break;
                case CodeContexts.QueryHint:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.QueryHint);
                    break;
                case CodeContexts.AtTimeZone:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.TimeZone);
                    break;
                case CodeContexts.AddSensitivityClassification:
                    // The four sensitivity cases each pair their own DeclarationType with Database
                    // as the second mask.
                    resCodeContext = new CodeContext(anContextType, DeclarationType.SensitivityLabel, DeclarationType.Database);
                    break;
                case CodeContexts.AddSensitivityLabelId:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.SensitivityLabelId, DeclarationType.Database);
                    break;
                case CodeContexts.AddSensitivityInformationType:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.SensitivityType, DeclarationType.Database);
                    break;
                case CodeContexts.AddSensitivityInformationTypeId:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.SensitivityTypeId, DeclarationType.Database);
                    break;
                case CodeContexts.AssemblyProperty:
                    // From AssemblyProperty through EncryptionKeyAlgorithm, each case builds a
                    // one-mask CodeContext using the DeclarationType of the same name. A new value
                    // of this kind follows the same one-line pattern.
                    resCodeContext = new CodeContext(anContextType, DeclarationType.AssemblyProperty);
                    break;
                case CodeContexts.ColumnProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ColumnProperty);
                    break;
                case CodeContexts.DataBasePropertyEx:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.DataBasePropertyEx);
                    break;
                case CodeContexts.FileGroupProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.FileGroupProperty);
                    break;
                case CodeContexts.FileProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.FileProperty);
                    break;
                case CodeContexts.FullTextCatalogProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.FullTextCatalogProperty);
                    break;
                case CodeContexts.FullTextServiceProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.FullTextServiceProperty);
                    break;
                case CodeContexts.IndexKeyProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.IndexKeyProperty);
                    break;
                case CodeContexts.IndexProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.IndexProperty);
                    break;
                case CodeContexts.ObjectProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ObjectProperty);
                    break;
                case CodeContexts.ObjectPropertyEx:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ObjectPropertyEx);
                    break;
                case CodeContexts.ServerProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ServerProperty);
                    break;
                case CodeContexts.TypeProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.TypeProperty);
                    break;
                case CodeContexts.CollationProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.CollationProperty);
                    break;
                case CodeContexts.SqlVariantProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.SqlVariantProperty);
                    break;
                case CodeContexts.LoginProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.LoginProperty);
                    break;
                case CodeContexts.SessionProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.SessionProperty);
                    break;
                case CodeContexts.ConnectionProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ConnectionProperty);
                    break;
                case CodeContexts.AsymKeyProperty:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.AsymKeyProperty);
                    break;
                case CodeContexts.ExternalLanguage:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.ExternalLanguage);
                    break;
                case CodeContexts.EncryptionKeyAlgorithm:
                    resCodeContext = new CodeContext(anContextType, DeclarationType.EncryptionKeyAlgorithm);
                    break;
                default:
                    // Any value not handled above goes to the base factory. Adding a case here
                    // therefore replaces the base behaviour for that value.
                    resCodeContext = base.CreateContext(anContextType);
                    break;
            }
			// This returns the object built in this call, and nothing in this method keeps a
			// reference to it.
			return resCodeContext;
		}
	}
}
