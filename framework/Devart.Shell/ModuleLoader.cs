using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Devart.Shell.Integration.Interfaces;

namespace Devart.Shell
{
	/// <summary>
	/// Loads the module assemblies of a directory for a host (both hosts use it): every *.dll with
	/// an IExportModule; each IExportModule.GetExports() lists the types. A type whose attribute's
	/// Feature is not available is skipped. [IocRegistration] classes register into the IoC
	/// container, [OptionGroup] classes into the options, [Module] classes are started
	/// (RegisterServices of all, then RegisterCommands of all, then Attach; required modules
	/// first) and detached again by Dispose, and [CommandLineProvider] classes are collected by
	/// their command. [OptionPage] and [UserSettingsProvider] classes are collected from the loaded
	/// assemblies for the options dialog of the GUI host.
	/// </summary>
	internal sealed class ModuleLoader : IDisposable
	{
		private readonly string directory;
		private readonly OptionsService options;
		private readonly List<object> modules = new List<object>();
		private readonly Dictionary<string, Type> commandLineProviders = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		private readonly List<Type> exports = new List<Type>();
		private readonly List<Type> optionPages = new List<Type>();
		private readonly List<Type> userSettingsProviders = new List<Type>();
		private readonly ShellIntegration shellIntegration = new ShellIntegration();

		public ModuleLoader(string directory, OptionsService options)
		{
			this.directory = directory;
			this.options = options;
			Commands = new CommandsIntegration();
		}

		public CommandsIntegration Commands { get; private set; }

		/// <summary>
		/// The command-line providers by command, in the order found.
		/// </summary>
		public IDictionary<string, Type> CommandLineProviders
		{
			get { return commandLineProviders; }
		}

		/// <summary>
		/// The exported types whose features are available (e.g. the [ToolWindow] classes).
		/// </summary>
		public IList<Type> Exports
		{
			get { return exports; }
		}

		/// <summary>
		/// What the modules were attached with: the command handlers of the attached modules.
		/// </summary>
		public ShellIntegration ShellIntegration
		{
			get { return shellIntegration; }
		}

		/// <summary>
		/// The [OptionPage] classes of the loaded assemblies (exported or not), in the order found.
		/// </summary>
		public IList<Type> OptionPages
		{
			get { return optionPages; }
		}

		/// <summary>
		/// The [UserSettingsProvider] classes of the loaded assemblies (exported or not).
		/// </summary>
		public IList<Type> UserSettingsProviders
		{
			get { return userSettingsProviders; }
		}

		/// <summary>
		/// Whether a [Module] of the id was started (and is not detached).
		/// </summary>
		public bool IsModuleRegistered(Guid moduleId)
		{
			return modules.Any(m =>
			{
				ModuleAttribute attribute = (ModuleAttribute)Attribute.GetCustomAttribute(m.GetType(), typeof(ModuleAttribute), false);
				return attribute != null && attribute.Id == moduleId;
			});
		}

		public void Load()
		{
			exports.AddRange(GetExports().Where(IsAvailable));

			foreach (Type type in exports.Where(t => t.IsDefined(typeof(IocRegistrationAttribute), false)))
			{
				Try(type, () => ((IIocModuleRegistration)Activator.CreateInstance(type, true)).Register((IIocContainerBuilder)ServiceManager.Container));
			}

			foreach (Type type in exports)
			{
				OptionGroupAttribute optionGroup = (OptionGroupAttribute)Attribute.GetCustomAttribute(type, typeof(OptionGroupAttribute), false);
				if (optionGroup != null)
				{
					options.AddGroup(optionGroup.Name, type);
				}
				CommandLineProviderAttribute provider = (CommandLineProviderAttribute)Attribute.GetCustomAttribute(type, typeof(CommandLineProviderAttribute), false);
				if (provider != null && !string.IsNullOrEmpty(provider.Command) && !commandLineProviders.ContainsKey(provider.Command))
				{
					commandLineProviders.Add(provider.Command, type);
				}
			}

			IEnumerable<Type> moduleTypes = exports
				.Select(t => new { Type = t, Module = (ModuleAttribute)Attribute.GetCustomAttribute(t, typeof(ModuleAttribute), false) })
				.Where(m => m.Module != null)
				.OrderBy(m => m.Module.Required ? 0 : 1)
				.Select(m => m.Type);
			foreach (Type type in moduleTypes)
			{
				Try(type, () => modules.Add(Activator.CreateInstance(type, true)));
			}

			ServicesIntegration services = new ServicesIntegration();
			foreach (IModuleServices module in modules.OfType<IModuleServices>().ToList())
			{
				Try(module, () => module.RegisterServices(services));
			}
			foreach (IModuleCommands module in modules.OfType<IModuleCommands>().ToList())
			{
				Try(module, () => module.RegisterCommands(Commands));
			}
			foreach (IModuleBase module in modules.OfType<IModuleBase>().ToList())
			{
				Try(module, () => module.Attach(shellIntegration));
			}
		}

		/// <summary>
		/// A registration or module that fails is traced and left out; the other modules go on.
		/// A cancellation (e.g. a module's own licence check refused) ends the start.
		/// </summary>
		private void Try(object source, Action action)
		{
			try
			{
				action();
			}
			catch (OperationCanceledException)
			{
				throw;
			}
			catch (Exception ex)
			{
				if (modules.Contains(source))
				{
					modules.Remove(source);
				}
				ServiceManager.TraceException(source, ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex);
			}
		}

		/// <summary>
		/// Detaches the modules in the reverse order of their start and disposes them.
		/// </summary>
		public void Dispose()
		{
			for (int i = modules.Count - 1; i >= 0; i--)
			{
				try
				{
					IModuleBase module = modules[i] as IModuleBase;
					if (module != null)
					{
						module.Detach();
					}
					IDisposable disposable = modules[i] as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				catch (Exception ex)
				{
					ServiceManager.TraceException(modules[i], ex);
				}
			}
			modules.Clear();
		}

		private static bool IsAvailable(Type type)
		{
			foreach (FeatureDependentAttribute attribute in Attribute.GetCustomAttributes(type, typeof(FeatureDependentAttribute), false))
			{
				if (!string.IsNullOrEmpty(attribute.Feature) && !ServiceManager.Features.IsAvailable(attribute.Feature))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// The exports of every module assembly in the directory, assemblies in file-name order.
		/// </summary>
		private IEnumerable<Type> GetExports()
		{
			List<Type> exports = new List<Type>();
			foreach (Assembly assembly in LoadAssemblies())
			{
				foreach (Type type in GetTypes(assembly))
				{
					CollectOptionType(type);
					IEnumerable<Type> types;
					try
					{
						if (!type.IsClass || type.IsAbstract || !typeof(IExportModule).IsAssignableFrom(type))
						{
							continue;
						}
						types = ((IExportModule)Activator.CreateInstance(type, true)).GetExports();
					}
					catch (TypeLoadException ex)
					{
						ServiceManager.TraceException(null, ex);
						continue;
					}
					if (types != null)
					{
						exports.AddRange(types.Where(t => t != null && !exports.Contains(t)));
					}
				}
			}
			return exports;
		}

		/// <summary>
		/// Option pages and user-settings providers are found in the loaded assemblies themselves,
		/// whether an IExportModule lists them or not (022's Tabs and Windows page has none); a
		/// class whose Feature is not available is skipped.
		/// </summary>
		private void CollectOptionType(Type type)
		{
			try
			{
				if (!type.IsClass || type.IsAbstract || !IsAvailable(type))
				{
					return;
				}
				if (type.IsDefined(typeof(OptionPageAttribute), false) && !optionPages.Contains(type))
				{
					optionPages.Add(type);
				}
				if (type.IsDefined(typeof(UserSettingsProviderAttribute), false) && !userSettingsProviders.Contains(type))
				{
					userSettingsProviders.Add(type);
				}
			}
			catch (TypeLoadException ex)
			{
				ServiceManager.TraceException(null, ex);
			}
		}

		/// <summary>
		/// An assembly already loaded (the host's own, a referenced one) is taken as it is; a file
		/// that is no .NET assembly or does not load is passed over.
		/// </summary>
		private IEnumerable<Assembly> LoadAssemblies()
		{
			if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
			{
				yield break;
			}
			foreach (string file in Directory.GetFiles(directory, "*.dll").OrderBy(f => Path.GetFileName(f), StringComparer.OrdinalIgnoreCase))
			{
				Assembly assembly = null;
				try
				{
					AssemblyName name = AssemblyName.GetAssemblyName(file);
					assembly = AppDomain.CurrentDomain.GetAssemblies().FirstOrDefault(a => string.Equals(a.FullName, name.FullName, StringComparison.OrdinalIgnoreCase))
						?? Load(file, name);
				}
				catch (Exception ex)
				{
					if (!(ex is BadImageFormatException))
					{
						ServiceManager.TraceException(null, ex);
					}
				}
				if (assembly != null && (References(assembly, typeof(IExportModule).Assembly) || References(assembly, typeof(ModuleLoader).Assembly)))
				{
					yield return assembly;
				}
			}
		}

		/// <summary>
		/// By name from the application's own directory (so it is loaded once), else from the file.
		/// </summary>
		private static Assembly Load(string file, AssemblyName name)
		{
			try
			{
				return Assembly.Load(name);
			}
			catch (FileNotFoundException)
			{
				return Assembly.LoadFrom(file);
			}
		}

		private static bool References(Assembly assembly, Assembly contracts)
		{
			return assembly == contracts || assembly.GetReferencedAssemblies().Any(a => a.Name == contracts.GetName().Name);
		}

		private static IEnumerable<Type> GetTypes(Assembly assembly)
		{
			try
			{
				return assembly.GetTypes();
			}
			catch (ReflectionTypeLoadException ex)
			{
				return ex.Types.Where(t => t != null);
			}
		}
	}
}
