/*
 * Finds invalid objects in SQL Server databases and shows them in a grid. The fast strategy walks
 * the chosen databases and hands each one to a single shared searcher. That searcher runs four
 * sub-searches in order into one result list, folds their progress into an overall percentage, and
 * then builds an object model for each result that has errors. Object models are built from name
 * parts, and triggers are first looked up through a describer. A script reference locator loads a
 * script into a temporary repository to find where a named reference sits, and the registration
 * and export types wire everything in.
 */
using Devart.SytaTor;
using Devart.SytaTor.DbObjectModels;
using Devart.SytaTor.DbObjectModels.SqlServer;
using Devart.SytaTor.FindInvalidObjects;
using Devart.SytaTor.FindInvalidObjects.Interfaces;
using Devart.SytaTor.FindInvalidObjects.Models;
using Devart.SytaTor.FindInvalidObjects.SqlServer.Actions;
using Devart.SytaTor.FindInvalidObjects.SqlServer.ViewModel;
using Devart.SytaTor.FindInvalidObjects.Srategies.FastStrategy;
using Devart.SytaTor.FindInvalidObjects.ViewModel;
using Devart.SytaTor.Repository;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.Controls;
using Devart.Shell.Integration.Interfaces;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.InteropServices;

namespace Obfuscation
{
	/// <summary>
	/// Holds a counter that SomeMethod raises by one on each call.
	/// </summary>
	public class Mark
	{
		internal int count;

		public void SomeMethod()
		{
			count++;
		}
	}
}
namespace Devart.SytaTor.FindInvalidObjects
{
	public class SqlServerFindInvalidObjectsConstants
	{
		/// <summary>
		/// Equals the key that SqlDbObjectModelCreator.GetDbObjectModel reads from the name parts,
		/// though that method writes the literal itself.
		/// </summary>
		public const string NamePartSchema = "schema";
	}
}
namespace Devart.SytaTor.FindInvalidObjects.Srategies.FastStrategy
{
	/// <summary>
	/// Adds a step text to the base progress value and data; the searcher shows the step text only
	/// when data is present.
	/// </summary>
	public class InvalidObjectProgressEventArgs : ProgressEventArgs
	{
		private string progressStep;

		public string ProgressStep => progressStep;

		public InvalidObjectProgressEventArgs(long progress, string progressStep, object data)
			: base(progress, data)
		{
			this.progressStep = progressStep;
		}
	}
}
namespace Devart.SytaTor.FindInvalidObjects.Srategies.FastStrategy
{
	public class SqlFindInvalidObjectFastStrategy : IFindInvalidObjectStrategy
	{
		/// <summary>
		/// Resolves the searcher once and reuses it for every database, so the searcher resets its
		/// own counter on each Search. Cancellation is checked after a database's progress has
		/// started, and it stops the loop before that database is searched.
		/// </summary>
		public void Find(IIocContainer container, IFindInvalidObjectProgress progress, FindInvalidObjectParameters parameters, TextCache cache)
		{
			IInvalidObjectsSearcher invalidObjectsSearcher = container.Resolve<IInvalidObjectsSearcher>(new object[0]);
			foreach (string database in parameters.Databases)
			{
				((IProgress)progress).StartProgress(database);
				if (((IProgress)progress).CancellationToken.IsCancellationRequested)
				{
					break;
				}
				invalidObjectsSearcher.Search(database, parameters, progress, cache);
				((IProgress)progress).FinishProgress();
			}
		}
	}
	/// <summary>
	/// Runs the sub-searches for one database into a single list; completedSearches is shared
	/// between the search loop and the progress handler.
	/// </summary>
	public class SqlInvalidObjectsSearcher : IInvalidObjectsSearcher
	{
		/// <summary>
		/// Number of sub-searches finished for the current database; the progress handler uses it
		/// as the base of the percentage.
		/// </summary>
		private int completedSearches;

		private IIocContainer container;

		public SqlInvalidObjectsSearcher(IIocContainer container)
		{
			this.container = container;
		}

		public void Search(string databaseName, FindInvalidObjectParameters parameters, IFindInvalidObjectProgress progress, TextCache objectsTextCache)
		{
			// Reset here because the same instance serves every database in turn.
			completedSearches = 0;
			List<BdSc.InvalidObjectSearcherBase> searches = CreateSearches(objectsTextCache);
			IDbObjectModelCreator invalidDbObjectModelCreator = container.Resolve<IDbObjectModelCreator>(parameters.ConnectionSupport);
			BdSc.InvalidObjectProgressReporter reporter = new BdSc.InvalidObjectProgressReporter();
			// Maps a sub-search's own progress, 0 to 100, onto that search's equal share of the
			// whole. With four searches the share is 25, so at completedSearches 2 and e.Progress
			// 60 the value is 25*2 + 60*25/100 = 65. A cancellation thrown here unwinds out of the
			// running sub-search into the catch below.
			reporter.ProgressChanged += delegate(object o, InvalidObjectProgressEventArgs e)
			{
				((IProgress)progress).CancellationToken.ThrowIfCancellationRequested();
				int share = 100 / searches.Count;
				int percent = share * completedSearches + (int)e.Progress * share / 100;
				// Caps the value, since neither completedSearches nor e.Progress is bounded in
				// this method.
				if (percent > 100)
				{
					percent = 100;
				}
				((IProgress)progress).CurrentValue = percent;
				// Reports without data, such as the one sent from the catch block, update only the
				// percentage.
				if (e.Data != null)
				{
					progress.SetMessage(e.ProgressStep, (InvalidObjectModel)e.Data);
				}
			};
			IList<InvalidObjectModel> results = new List<InvalidObjectModel>();
			foreach (BdSc.InvalidObjectSearcherBase search in searches)
			{
				((IProgress)progress).CancellationToken.ThrowIfCancellationRequested();
				((IProgress)progress).SetMessage(string.Format(search.GetName()));
				// Any exception, including a cancellation raised in the handler, ends the search
				// of this database. The report of 100 moves the bar to the end of the current
				// share, and the inner exception is shown if there is one. The later sub-searches
				// and the model building below are then skipped.
				try
				{
					search.Search(((IProgress)progress).CancellationToken, databaseName, parameters, results, reporter);
					completedSearches++;
				}
				catch (Exception ex)
				{
					reporter.Report(new InvalidObjectProgressEventArgs(100L, string.Empty, null));
					((IProgress)progress).SetMessage(ex.InnerException != null ? ex.InnerException : ex);
					return;
				}
			}
			// Only results with at least one error get a model, built by the resolved creator from
			// their name parts and type.
			foreach (InvalidObjectModel result in results)
			{
				if (result.Errors.Count > 0)
				{
					result.DbObjectModel = invalidDbObjectModelCreator.GetDbObjectModel(result.FullNameParts, result.Type);
				}
			}
		}

		/// <summary>
		/// The list order is the run order and fixes where each progress share falls; the count
		/// sets the share, 100/4 = 25.
		/// </summary>
		private List<BdSc.InvalidObjectSearcherBase> CreateSearches(TextCache textCache)
		{
			return new List<BdSc.InvalidObjectSearcherBase>
			{
				new BdSc.PrimarySearcher(container, textCache),
				new Devart.SytaTor.FindInvalidObjects.SqlServer.Srategies.IndexSearcher(container, textCache),
				new Devart.SytaTor.FindInvalidObjects.SqlServer.Srategies.EmptySearcher(container, textCache),
				new Devart.SytaTor.FindInvalidObjects.SqlServer.Srategies.SynonymSearcher(container, textCache)
			};
		}
	}
}
namespace BdSc
{
	/// <summary>
	/// Parses a script as a temporary source to find where a foreign-key or procedure reference
	/// appears in it.
	/// </summary>
	internal static class ScriptReferenceLocator
	{
		internal static TextSpan FindReferenceSpan(IIocContainer container, string database, string schema, string script, string referenceName)
		{
			return FindSpan(GetReferences(container, database, schema, script), referenceName);
		}

		/// <summary>
		/// Loads the script into a new repository with dependency detection, with the given
		/// database and schema set as default owners. It then collects the references of those two
		/// kinds from every member of every schema. Each call gets a new GUID for its temporary
		/// location. Errors are traced and rethrown, and the repository is released in both cases.
		/// </summary>
		internal static List<IDbObjectReference> GetReferences(IIocContainer container, string database, string schema, string script)
		{
			IObjectRepository repository = null;
			try
			{
				var location = new ScriptLocation(Constants.SqlProviderId, Guid.NewGuid().ToString(), TextSpan.Empty, LocationType.TempScript);
				IScriptSourceConnection dataConnectionSupport = container.Resolve<IScriptSourceConnection>(new object[] { script, location });
				dataConnectionSupport.DefaultOwners.Add(DbObjectType.Database, database);
				dataConnectionSupport.DefaultOwners.Add(DbObjectType.Schema, schema);
				RepositoryOptions newRepositoryOptions = new RepositoryOptions(dataConnectionSupport);
				newRepositoryOptions.DetectDependencies = true;
				repository = container.Resolve<IObjectRepository>(newRepositoryOptions);
				repository.AddMapper(container.Resolve<IObjectMapper>("Script", new object[0]));
				repository.Fill(null);
				return repository.GetRootObjects(DbObjectType.Schema).SelectMany((IDbObjectModel s) => s.Members).SelectMany((KeyValuePair<DbObjectType, IList<IDbObjectModel>> ch) => ch.Value)
					.SelectMany((IDbObjectModel x) => x.References)
					.Where(delegate(IDbObjectReference r)
					{
						DbObjectReferenceType referenceType = r.ReferenceType;
						return (referenceType == DbObjectReferenceType.ForeignKey || referenceType == DbObjectReferenceType.Proc) ? true : false;
					})
					.ToList();
			}
			catch (Exception arg)
			{
				Tracer.WriteException(arg);
				throw;
			}
			finally
			{
				repository.TryDispose();
			}
		}

		/// <summary>
		/// Returns the span of the first reference whose name matches case-sensitively as a bare
		/// name, as schema.name, or as database.schema.name. For example, dbo.T matches a reference
		/// T whose parent is the schema dbo. A match whose location is not a ScriptLocation, or no
		/// match at all, gives TextSpan.Empty.
		/// </summary>
		private static TextSpan FindSpan(List<IDbObjectReference> references, string name)
		{
			foreach (IDbObjectReference item in references)
			{
				if (string.Compare(item.Name, name, false) == 0)
				{
					return (item.Location as ScriptLocation)?.Span ?? TextSpan.Empty;
				}
				if (item.Parent != null && item.Parent.ObjectType == DbObjectType.Schema && string.Compare(item.Parent.Name + "." + item.Name, name, false) == 0)
				{
					return (item.Location as ScriptLocation)?.Span ?? TextSpan.Empty;
				}
				if (item.Parent != null && item.Parent.ObjectType == DbObjectType.Schema && item.Parent.Parent != null && item.Parent.Parent.ObjectType == DbObjectType.Database && string.Compare(item.Parent.Parent.Name + "." + item.Parent.Name + "." + item.Name, name, false) == 0)
				{
					return (item.Location as ScriptLocation)?.Span ?? TextSpan.Empty;
				}
			}
			return TextSpan.Empty;
		}
	}
}
namespace BdSc
{
	/// <summary>
	/// Raises ProgressChanged synchronously on the reporting thread, so an exception thrown by a
	/// handler reaches the caller of Report.
	/// </summary>
	internal sealed class InvalidObjectProgressReporter : IProgress<InvalidObjectProgressEventArgs>
	{
		public event EventHandler<InvalidObjectProgressEventArgs> ProgressChanged;

		public void Report(InvalidObjectProgressEventArgs args)
		{
			ProgressChanged?.Invoke(this, args);
		}
	}
}
namespace Devart.SytaTor.FindInvalidObjects.SqlServer
{
	public class ExportModule : IExportModule
	{
		public IEnumerable<Type> GetExports()
		{
			// Exposes the IoC registration, the module, the tool window and the command-line
			// provider.
			return new Type[4]
			{
				typeof(IocModuleRegistration),
				typeof(Module),
				typeof(BdSc.SqlFindInvalidObjectsToolWindow),
				typeof(BdSc.SqlFindInvalidObjectsCommandLineProvider)
			};
		}
	}
}
namespace BdSc
{
	/// <summary>
	/// Builds object models for found results; names that have a schema part get a database, schema
	/// and object parent chain.
	/// </summary>
	internal class SqlDbObjectModelCreator : DbObjectModelCreator
	{
		private Devart.SytaTor.FindInvalidObjects.SqlServer.Interfaces.IDbObjectModelDescriber modelDescriber;

		public SqlDbObjectModelCreator(IDataConnectionSupport dataConnectionSupport)
			: base(dataConnectionSupport)
		{
			IIocContainer container = ServiceManager.GetContainer(dataConnectionSupport.Provider);
			modelDescriber = container.Resolve<Devart.SytaTor.FindInvalidObjects.SqlServer.Interfaces.IDbObjectModelDescriber>(dataConnectionSupport);
		}

		/// <summary>
		/// Names without a schema part are left to the base creator.
		/// </summary>
		public override IDbObjectModel GetDbObjectModel(NameValueCollection nameParts, string type)
		{
			if (nameParts.Get("schema") == null)
			{
				return base.GetDbObjectModel(nameParts, type);
			}
			// Triggers are first sought among the models the describer loads for the database, and
			// that load happens only while ModelsDescribed is false.
			if (type == "Trigger")
			{
				if (!modelDescriber.ModelsDescribed)
				{
					modelDescriber.Describe(nameParts["database"]);
				}
				// Joins the part values in collection order; for example, database Db, schema dbo
				// and object T give Db.dbo.T.
				string objectName = string.Join(".", nameParts.Cast<string>().Select((string i) => nameParts[i]));
				IDbObjectModel dbObjectModel = modelDescriber.GetDbObjectModel(objectName);
				if (dbObjectModel != null)
				{
					return dbObjectModel;
				}
			}
			// When no described trigger is found, or for any other type, a new model is built with
			// schema and database references as parents.
			ObjectModelName objectModelName = new ObjectModelName(base.nameConverter, null)
			{
				Name = nameParts["object"]
			};
			ObjectModelName schemaModelName = new ObjectModelName(base.nameConverter, null)
			{
				Name = nameParts["schema"]
			};
			ObjectModelName name = new ObjectModelName(base.nameConverter, null)
			{
				Name = nameParts["database"]
			};
			DbObjectReference databaseReference = new DbObjectReference
			{
				ObjectType = DbObjectType.Database,
				Object = new DatabaseModel(name, location)
			};
			DbObjectModel objectModel = CreateDbObjectModel(location, objectModelName, type);
			objectModel.Parent = new DbObjectReference
			{
				ObjectType = DbObjectType.Schema,
				Parent = databaseReference
			};
			// The schema model's own parent is the same database reference that the schema
			// reference points to.
			objectModel.Parent.Object = new DbObjectModel(schemaModelName, DbObjectType.Schema, location);
			objectModel.Parent.Object.Parent = databaseReference;
			// The UID is generated only after the parent chain is complete.
			IDbObjectUIDGenerator dbObjectUIDGenerator = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IDbObjectUIDGenerator>(new object[0]);
			objectModel.UID = dbObjectUIDGenerator.Generate(objectModel, null);
			return objectModel;
		}

		/// <summary>
		/// Maps the type string to a SQL Server model class. The three function kinds share one
		/// class with different FunctionType values, and any other string falls back to a plain
		/// model typed by DbObjectType.FromString.
		/// </summary>
		private DbObjectModel CreateDbObjectModel(ILocation location, ObjectModelName name, string type)
		{
			switch (type)
			{
			case "Table":
				return new SqlTableModel(name, location);
			case "View":
				return new SqlViewModel(name, location);
			case "Trigger":
				return new SqlTriggerModel(name, location, DbObjectType.Trigger);
			case "DdlTrigger":
				return new SqlTriggerModel(name, location, DbObjectType.DdlTrigger);
			case "AggregateFunction":
				return new SqlFunctionModel(name, DbObjectType.Function, location)
				{
					FunctionType = FunctionType.Aggregate
				};
			case "TableValuedFunction":
				return new SqlFunctionModel(name, DbObjectType.Function, location)
				{
					FunctionType = FunctionType.TableValuedFunction
				};
			case "ScalarFunction":
				return new SqlFunctionModel(name, DbObjectType.Function, location)
				{
					FunctionType = FunctionType.ScalarFunction
				};
			case "Procedure":
				return new SqlProcedureModel(name, location);
			case "Synonym":
				return new SqlSynonymModel(name, location);
			default:
				return new DbObjectModel(name, DbObjectType.FromString(type), location);
			}
		}
	}
}
namespace Devart.SytaTor.FindInvalidObjects.SqlServer
{
	[IocRegistration(Feature = "FindInvalidObjects")]
	internal class IocModuleRegistration : IIocModuleRegistration
	{
		/// <summary>
		/// Binds each implementation to its interface for this feature; the reader provider is
		/// registered under a name, so it is resolved by that key.
		/// </summary>
		public void Register(IIocContainerBuilder builder)
		{
			builder.Register<BdSc.FindInvalidObjectsReaderProvider, IServerReaderProvider>("FindInvalidObjectsReaderProvider");
			builder.Register<BdSc.DbObjectModelDescriber, Devart.SytaTor.FindInvalidObjects.SqlServer.Interfaces.IDbObjectModelDescriber>();
			builder.Register<BdSc.SqlDbObjectModelCreator, IDbObjectModelCreator>();
			builder.Register<SqlFindInvalidObjectFastStrategy, IFindInvalidObjectStrategy>();
			builder.Register<SqlInvalidObjectsSearcher, IInvalidObjectsSearcher>();
			builder.Register<SqlFindInvalidObjectTypesProvider, IFindInvalidObjectConnectionProvider>();
			builder.Register<SqlFixScriptGenerator, IFixScriptGenerator>();
			builder.Register<SqlServerInvalidObjectResultViewModel, IInvalidObjectResultViewModel>();
		}
	}
	/// <summary>
	/// Both attributes carry the same GUID, and the module is bound to the SQL provider id.
	/// </summary>
	[Guid("A13056B7-681E-43AA-9329-258BEC791510")]
	[Module("A13056B7-681E-43AA-9329-258BEC791510", false, Feature = "FindInvalidObjects")]
	public class Module : FindInvalidObjectModule
	{
		public Module()
			: base(Constants.SqlProviderId)
		{
		}
	}
}
namespace BdSc
{
	/// <summary>
	/// Carries two boolean flags and may be placed on almost any kind of type or member.
	/// </summary>
	[ExcludeFromCodeCoverage]
	[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate | AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor)]
	internal sealed class ObfuscationSettingsAttribute : Attribute
	{
		public bool Exclude;

		public bool ApplyToMembers;
	}
}
namespace BdSc
{
	/// <summary>
	/// Tool window for the SQL provider, shown as an anchored tab.
	/// </summary>
	[Devart.Shell.ToolWindowLayout(Style = ToolWindowStyle.AnchoredTab)]
	[ToolWindow(Id = "613C2FBF-E7E2-4D3D-92FF-EB3A403AFF41", ImageId = 4300, Name = "FindInvalidObjectsToolWindow", Resource = typeof(FindInvalidObjectsSR), Feature = "FindInvalidObjects")]
	internal class SqlFindInvalidObjectsToolWindow : FindInvalidObjectsToolWindow
	{
		public SqlFindInvalidObjectsToolWindow()
			: base(Constants.SqlProviderId)
		{
		}
	}
}
namespace Devart.SytaTor.FindInvalidObjects.SqlServer.ViewModel
{
	/// <summary>
	/// Results grid model whose items are SQL Server result rows.
	/// </summary>
	public class SqlServerInvalidObjectResultViewModel : InvalidObjectResultViewModel
	{
		public const string SchemaColumnName = "Schema";

		public const string SchemaColumnRes = "InvalidObjectsColumnSchema";

		public SqlServerInvalidObjectResultViewModel()
		{
			base.Items = new BindingList<SqlServerResultViewModelItem>();
		}

		/// <summary>
		/// Fills the column editors after the base setup. The Database list gets one entry for each
		/// distinct database among the current items, so it reflects only the rows present at that
		/// moment. The Type list gets every known full type name with its icon. Both columns filter
		/// by display text, Type sorts ascending, columns are fitted, and rows are grouped by
		/// database last.
		/// </summary>
		public override void SetupGridView(CheckColumnGridView gridView)
		{
			base.SetupGridView(gridView);
			gridView.Images = ServiceManager.Images.ImageList;
			gridView.Columns["InvalidReason"].ImageIndex = ServiceManager.Images.GetImageIndex(21);
			RepositoryItemImageComboBox databaseEditor = (RepositoryItemImageComboBox)gridView.Columns["Database"].ColumnEdit;
			databaseEditor.Items.Clear();
			List<DevExpress.XtraEditors.Controls.ImageComboBoxItem> databaseItems = new List<DevExpress.XtraEditors.Controls.ImageComboBoxItem>(base.Items.Count);
			foreach (SqlServerResultViewModelItem item in base.Items)
			{
				// The linear search by description keeps each database in the list only once.
				if (databaseItems.FindIndex((DevExpress.XtraEditors.Controls.ImageComboBoxItem i) => i.Description == item.Database) == -1)
				{
					databaseItems.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(item.Database, item.Database, ServiceManager.Images.GetImageIndex(1006, SkinColors.All)));
				}
			}
			databaseEditor.Items.AddRange(databaseItems.ToArray());
			gridView.Columns["Database"].FilterMode = ColumnFilterMode.DisplayText;
			RepositoryItemImageComboBox typeEditor = (RepositoryItemImageComboBox)gridView.Columns["Type"].ColumnEdit;
			IEnumerable<string> objectTypes = BdSc.ObjectTypeLiterals.GetFullTypeNames();
			List<DevExpress.XtraEditors.Controls.ImageComboBoxItem> typeItems = new List<DevExpress.XtraEditors.Controls.ImageComboBoxItem>(objectTypes.Count());
			foreach (string typeName in objectTypes)
			{
				typeItems.Add(new DevExpress.XtraEditors.Controls.ImageComboBoxItem(typeName, typeName, ServiceManager.Images.GetImageIndex(SytaTorUtils.GetImageByType(typeName), SkinColors.All)));
			}
			typeEditor.Items.AddRange(typeItems.ToArray());
			gridView.Columns["Type"].FilterMode = ColumnFilterMode.DisplayText;
			gridView.Columns["Type"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
			gridView.BestFitMaxRowCount = -1;
			gridView.BestFitColumns();
			gridView.Columns["Database"].Group();
		}

		/// <summary>
		/// Adds one row per error, so a result with no errors adds no rows.
		/// </summary>
		public override void AddResult(InvalidObjectModel result)
		{
			foreach (InvalidObjectError error in result.Errors)
			{
				base.Items.Add(new SqlServerResultViewModelItem(result, error));
			}
		}
	}
}
namespace Devart.SytaTor.FindInvalidObjects
{
	/// <summary>
	/// Offers the same full type names that the grid's Type column lists.
	/// </summary>
	public class SqlFindInvalidObjectConnectionProvider : FindInvalidObjectConnectionProvider
	{
		public SqlFindInvalidObjectConnectionProvider(IIocContainer container)
			: base(container)
		{
		}

		public override IEnumerable<string> GetObjectTypes()
		{
			return BdSc.ObjectTypeLiterals.GetFullTypeNames();
		}
	}
}
