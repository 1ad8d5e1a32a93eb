using System;
using System.Diagnostics;

namespace Devart.Shell
{
	/// <summary>
	/// The shell's static facade. The running host fills it: the features of the product, the IoC
	/// container that the modules' [IocRegistration] classes register into, and the services the
	/// host and the modules register (services are singletons of the root container).
	/// </summary>
	public static class ServiceManager
	{
		private static IocContainer container = new IocContainer();
		private static FeaturesContainer features = new FeaturesContainer();

		/// <summary>
		/// The root IoC container; container[providerId] is a provider's container.
		/// </summary>
		public static IIocContainer Container
		{
			get { return container; }
		}

		public static IFeaturesContainer Features
		{
			get { return features; }
		}

		/// <summary>
		/// The provider's container (one per provider id, created on first use); it resolves what
		/// is registered in it and then what the root container holds.
		/// </summary>
		public static IIocContainer GetContainer(Guid providerId)
		{
			return container[providerId];
		}

		/// <summary>
		/// The registered service, or null (default) when none is registered.
		/// </summary>
		public static T GetService<T>()
		{
			return IsServiceRegistered<T>() ? (T)container.Resolve(typeof(T), null, null) : default(T);
		}

		/// <summary>
		/// Same as GetService: null when the service is not registered.
		/// </summary>
		public static T TryGetService<T>()
		{
			return GetService<T>();
		}

		public static bool IsServiceRegistered<T>()
		{
			return container.IsRegistered(typeof(T), null);
		}

		/// <summary>
		/// The running host.
		/// </summary>
		public static IShellService Shell
		{
			get { return GetService<IShellService>(); }
		}

		public static IOptionsService Options
		{
			get { return GetService<IOptionsService>(); }
		}

		/// <summary>
		/// The output window; null when the host registers none.
		/// </summary>
		public static IOutputService Output
		{
			get { return GetService<IOutputService>(); }
		}

		/// <summary>
		/// Where asynchronous operations raise their events.
		/// </summary>
		public static IAsyncOperationsService AsyncOperations
		{
			get { return GetService<IAsyncOperationsService>(); }
		}

		/// <summary>
		/// The windows; null in the command-line host, which shows none.
		/// </summary>
		public static IWindowsService Windows
		{
			get { return GetService<IWindowsService>(); }
		}

		/// <summary>
		/// The menus and toolbars; null in the command-line host.
		/// </summary>
		public static ICommandBarsService CommandBars
		{
			get { return GetService<ICommandBarsService>(); }
		}

		/// <summary>
		/// The error list; null in the command-line host.
		/// </summary>
		public static IErrorListService ErrorList
		{
			get { return GetService<IErrorListService>(); }
		}

		/// <summary>
		/// Message boxes; null in the command-line host.
		/// </summary>
		public static IMessagesService Messages
		{
			get { return GetService<IMessagesService>(); }
		}

		/// <summary>
		/// The main window (the owner of dialogs); null in the command-line host.
		/// </summary>
		public static System.Windows.Forms.IWin32Window MainWindow
		{
			get
			{
				IMainWindowService service = GetService<IMainWindowService>();
				return service != null ? service.Window : null;
			}
		}

		/// <summary>
		/// The status bar; null in the command-line host.
		/// </summary>
		public static IStatusBarService StatusBar
		{
			get { return GetService<IStatusBarService>(); }
		}

		/// <summary>
		/// Feature use counting; null when the host counts nothing.
		/// </summary>
		public static IAnalyticsService Analytics
		{
			get { return GetService<IAnalyticsService>(); }
		}

		/// <summary>
		/// Makes text editors; null when the host has none.
		/// </summary>
		public static ITextEditorsService TextEditors
		{
			get { return GetService<ITextEditorsService>(); }
		}

		/// <summary>
		/// The wait cursor; null in the command-line host.
		/// </summary>
		public static IWaitService Wait
		{
			get { return GetService<IWaitService>(); }
		}

		/// <summary>
		/// The started modules; null in the command-line host.
		/// </summary>
		public static IModulesService Modules
		{
			get { return GetService<IModulesService>(); }
		}

		/// <summary>
		/// The modules' commands; null in the command-line host.
		/// </summary>
		public static ICommandsService Commands
		{
			get { return GetService<ICommandsService>(); }
		}

		/// <summary>
		/// The open documents; null in the command-line host.
		/// </summary>
		public static IDocumentsService Documents
		{
			get { return GetService<IDocumentsService>(); }
		}

		/// <summary>
		/// The shell's images; null in the command-line host.
		/// </summary>
		public static IImageRepository Images
		{
			get { return GetService<IImageRepository>(); }
		}

		/// <summary>
		/// The user interface thread's main window, to run code on that thread; null in the
		/// command-line host.
		/// </summary>
		public static System.Windows.Forms.Control SyncInvoke
		{
			get { return MainWindow as System.Windows.Forms.Control; }
		}

		/// <summary>
		/// Null in the command-line host, which shows no windows.
		/// </summary>
		public static IVisualStyleService VisualStyle
		{
			get { return GetService<IVisualStyleService>(); }
		}

		/// <summary>
		/// Writes the exception to the trace only; the user is not told.
		/// </summary>
		public static void TraceException(object sender, Exception exception)
		{
			if (exception == null)
			{
				return;
			}
			Trace.WriteLine(string.Format("{0}: {1}", sender != null ? sender.GetType().FullName : "(none)", exception));
		}

		/// <summary>
		/// Reports the exception to the user (the GUI host shows it in a message box, the
		/// command-line host writes its message to the error output) and traces it. A cancellation is no error and is ignored.
		/// </summary>
		public static void HandleException(object sender, Exception exception)
		{
			if (exception == null || exception is OperationCanceledException)
			{
				return;
			}
			TraceException(sender, exception);
			IMessagesService messages = Messages;
			if (messages != null)
			{
				messages.ShowError(MainWindow, exception);
			}
			else
			{
				Console.Error.WriteLine(exception.Message);
			}
		}

		internal static void RegisterService(Type service, Type implementation)
		{
			container.RegisterType(implementation, service, null, true);
		}

		internal static void RegisterService(Type service, object instance)
		{
			container.RegisterInstance(service, instance);
		}

		/// <summary>
		/// A host starts with an empty container and no features.
		/// </summary>
		internal static void Reset()
		{
			container = new IocContainer();
			features = new FeaturesContainer();
		}
	}
}
