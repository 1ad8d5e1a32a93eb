using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell.IDE;

namespace Devart.Shell
{
	/// <summary>
	/// The GUI host that the GUI launcher starts after its licence check. Start sets up
	/// ServiceManager (the GUI services, InitializeFeatures, then the module assemblies beside the
	/// program through the same ModuleLoader as the command-line host), shows the main window
	/// titled with the product's name, with the modules' commands in its menus, and runs until the
	/// window closes. Closing raises Closing (a handler may keep the window open), then the
	/// modules are detached.
	/// </summary>
	public class ShellHost : IShellService, IModulesService, IDisposable
	{
		private readonly ShellInitParameters parameters;
		private ModuleLoader loader;
		private OptionsService options;
		private MainForm mainForm;
		private CommandRouter router;

		public ShellHost(ShellInitParameters parameters)
		{
			this.parameters = parameters;
		}

		public IProductInfo ProductInfo
		{
			get { return parameters.ProductInfo; }
		}

		public CultureInfo LocaleInfo
		{
			get { return CultureInfo.CurrentCulture; }
		}

		/// <summary>
		/// The product's own window.
		/// </summary>
		public IdeType IdeType
		{
			get { return IdeType.Standalone; }
		}

		public event ShellClosingEventHandler Closing;

		/// <summary>
		/// Called before the modules load: the features every edition has (those module code checks
		/// but no edition list names); a product adds its edition's features after the base.
		/// </summary>
		protected virtual void InitializeFeatures(IFeaturesContainer featuresContainer)
		{
			foreach (string feature in CommandLineShell.CommonFeatures)
			{
				featuresContainer.AddFeature(feature);
			}
		}

		/// <summary>
		/// Called after the modules are started and the menus built, before the window shows.
		/// </summary>
		protected virtual void OnStarted()
		{
		}

		/// <summary>
		/// Runs the host until its main window closes.
		/// </summary>
		public void Start()
		{
			Application.EnableVisualStyles();
			ServiceManager.Reset();
			mainForm = new MainForm();
			options = new OptionsService(ProductInfo != null ? ProductInfo.GetString(ProductInfoString.SettingsFileName) : null);
			options.OptionsEditor = ShowOptions;
			ServiceManager.RegisterService(typeof(IShellService), this);
			ServiceManager.RegisterService(typeof(IOptionsService), options);
			ServiceManager.RegisterService(typeof(IErrorReportService), new ErrorReportService());
			ServiceManager.RegisterService(typeof(IMainWindowService), mainForm);
			ServiceManager.RegisterService(typeof(IStatusBarService), mainForm);
			ServiceManager.RegisterService(typeof(IOutputService), mainForm);
			ServiceManager.RegisterService(typeof(IMessagesService), new MessagesService(() => mainForm, () => ProductName));
			WindowsService windows = new WindowsService(mainForm, () => loader != null ? loader.Exports : Enumerable.Empty<Type>());
			ServiceManager.RegisterService(typeof(IWindowsService), windows);
			DocumentsService documents = new DocumentsService(() => loader != null ? loader.Exports : Enumerable.Empty<Type>(), windows);
			ServiceManager.RegisterService(typeof(IDocumentsService), documents);
			mainForm.FileCommands = new FileCommands(mainForm, documents, windows);
			mainForm.Windows = windows;
			ServiceManager.RegisterService(typeof(IImageRepository), new ImageService());
			ServiceManager.RegisterService(typeof(IVisualStyleService), new VisualStyleService());
			ServiceManager.RegisterService(typeof(IAsyncOperationsService), new AsyncOperationsService(mainForm));
			ServiceManager.RegisterService(typeof(IErrorListService), new ErrorListService(mainForm));
			ServiceManager.RegisterService(typeof(ITextEditorsService), new TextEditorsService());
			ServiceManager.RegisterService(typeof(ILanguageService), new IDE.LanguageService());
			ServiceManager.RegisterService(typeof(ICommandBarsService), new CommandBarsService(() => router));
			ServiceManager.RegisterService(typeof(ICommandsService), new CommandsService(() => router));
			ServiceManager.RegisterService(typeof(IWaitService), new WaitService());
			ServiceManager.RegisterService(typeof(IModulesService), this);
			InitializeFeatures(ServiceManager.Features);

			loader = new ModuleLoader(AppDomain.CurrentDomain.BaseDirectory, options);
			loader.Load();
			// The shell's own Edit commands; the view that has the focus handles them.
			loader.Commands.AddGroup("Standard");
			if (!loader.Commands.Contains("Copy", "Standard"))
			{
				loader.Commands.Add("Copy", "Standard", ShellSR.EditMenu.Replace("&", string.Empty), ShellSR.CopyCommand, ShellSR.CopyCommandToolTip);
			}
			if (!loader.Commands.Contains("SelectAll", "Standard"))
			{
				loader.Commands.Add("SelectAll", "Standard", ShellSR.EditMenu.Replace("&", string.Empty), ShellSR.SelectAllCommand, ShellSR.SelectAllCommandToolTip);
			}

			mainForm.Text = ProductName;
			if (ProductInfo != null && ProductInfo.Icon != null)
			{
				mainForm.Icon = ProductInfo.Icon;
			}
			router = new CommandRouter(loader.Commands.Commands, loader.ShellIntegration.CommandTargets);
			router.ActiveWindow = () => mainForm.ActiveDocumentControl;
			mainForm.BuildMenus(router);
			mainForm.OptionsRequested += delegate { ShowOptions(null); };
			mainForm.FormClosing += OnMainFormClosing;
			mainForm.FormClosed += delegate { DetachModules(); };
			OnStarted();
			// The exceptions of async void handlers come back through this context (see
			// ShellSynchronizationContext); Mono would put its own in place of it otherwise.
			bool autoInstall = WindowsFormsSynchronizationContext.AutoInstall;
			WindowsFormsSynchronizationContext.AutoInstall = false;
			System.Threading.SynchronizationContext.SetSynchronizationContext(new ShellSynchronizationContext());
			// An exception of a window's message (a paint, an event) is reported as a command's error
			// is; Mono would end the program otherwise.
			Application.ThreadException += OnThreadException;
			try
			{
				Application.Run(mainForm);
			}
			finally
			{
				Application.ThreadException -= OnThreadException;
				WindowsFormsSynchronizationContext.AutoInstall = autoInstall;
			}
		}

		/// <summary>
		/// The product's name (the main window's title and the message boxes' caption).
		/// </summary>
		private string ProductName
		{
			get { return ProductInfo != null ? ProductInfo.GetString(ProductInfoString.ProductName) : string.Empty; }
		}

		/// <summary>
		/// Tools > Options, or IOptionsService.EditOptions with the page to open at.
		/// </summary>
		private void ShowOptions(string pagePath)
		{
			using (OptionsDialog dialog = new OptionsDialog(loader != null ? loader.OptionPages : Enumerable.Empty<Type>()))
			{
				dialog.SelectPage(pagePath);
				dialog.ShowDialog(mainForm);
			}
		}

		public bool IsModuleRegistered(Guid moduleId)
		{
			return loader != null && loader.IsModuleRegistered(moduleId);
		}

		private void OnThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
		{
			ServiceManager.HandleException(sender, e.Exception);
		}

		private void OnMainFormClosing(object sender, FormClosingEventArgs e)
		{
			bool cancel = false;
			ShellClosingEventHandler handler = Closing;
			if (handler != null)
			{
				handler(ref cancel);
			}
			e.Cancel = cancel;
		}

		private void DetachModules()
		{
			if (loader != null)
			{
				loader.Dispose();
			}
		}

		public void Dispose()
		{
			DetachModules();
			loader = null;
			if (mainForm != null)
			{
				mainForm.Dispose();
				mainForm = null;
			}
		}
	}
}
