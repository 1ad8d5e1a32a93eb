using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Devart.Shell
{
	/// <summary>
	/// Holds the [OptionGroup] types of the loaded modules; a group is created on first request
	/// and set to its defaults, then to the values the settings file holds for it. An edit
	/// (StartEditGroup) works on a copy; FinishEditGroup saves it into the group and writes the
	/// settings file. The command-line host has no settings file.
	/// </summary>
	internal sealed class OptionsService : IOptionsService
	{
		private readonly Dictionary<string, Type> groupTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, IOptionGroup> groups = new Dictionary<string, IOptionGroup>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, IOptionGroup> editedGroups = new Dictionary<string, IOptionGroup>(StringComparer.OrdinalIgnoreCase);
		private readonly Dictionary<string, Dictionary<string, string>> storedValues = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
		private readonly string settingsFile;

		public OptionsService()
			: this(null)
		{
		}

		/// <summary>
		/// settingsFile: the XML file the option values are read from and saved to (null: none).
		/// </summary>
		public OptionsService(string settingsFile)
		{
			this.settingsFile = string.IsNullOrEmpty(settingsFile) ? null : settingsFile;
			ReadSettings();
		}

		public event EventHandler<OptionsChangedEventArgs> OptionsChanged;

		/// <summary>
		/// Shows the options dialog at a page; set by the GUI host.
		/// </summary>
		public Action<string> OptionsEditor { get; set; }

		public string SettingsFile
		{
			get { return settingsFile; }
		}

		/// <summary>
		/// A later group of the same name replaces an earlier one (e.g. a product's own "Shell"
		/// group over the common one).
		/// </summary>
		public void AddGroup(string name, Type groupType)
		{
			lock (groups)
			{
				groupTypes[name ?? groupType.Name] = groupType;
				groups.Remove(name ?? groupType.Name);
			}
		}

		public IOptionGroup GetOptionGroup(string name)
		{
			if (name == null)
			{
				return null;
			}
			lock (groups)
			{
				IOptionGroup group;
				Type groupType;
				if (!groups.TryGetValue(name, out group) && groupTypes.TryGetValue(name, out groupType))
				{
					group = CreateGroup(groupType);
					OptionGroup optionGroup = group as OptionGroup;
					if (optionGroup != null)
					{
						optionGroup.SetDefaults();
					}
					ApplyStoredValues(name, group);
					groups.Add(name, group);
				}
				return group;
			}
		}

		public object GetValue(string groupName, string optionName)
		{
			IOptionGroup group = GetOptionGroup(groupName);
			if (group == null || !group.IsOptionSupported(optionName))
			{
				return null;
			}
			return group.GetValue<object>(optionName);
		}

		public IOptionGroup StartEditGroup(string name)
		{
			IOptionGroup group = GetOptionGroup(name);
			if (group == null)
			{
				return null;
			}
			lock (groups)
			{
				IOptionGroup copy = group.Clone();
				editedGroups[name] = copy;
				return copy;
			}
		}

		public void FinishEditGroup(string name, bool save)
		{
			IOptionGroup copy;
			lock (groups)
			{
				if (name == null || !editedGroups.TryGetValue(name, out copy))
				{
					return;
				}
				editedGroups.Remove(name);
			}
			if (!save)
			{
				return;
			}
			IOptionGroup group = GetOptionGroup(name);
			copy.CopyTo(group);
			Save();
			EventHandler<OptionsChangedEventArgs> handler = OptionsChanged;
			if (handler != null)
			{
				handler(this, new OptionsChangedEventArgs(name, group));
			}
		}

		public void EditOptions(string pagePath)
		{
			Action<string> editor = OptionsEditor;
			if (editor != null)
			{
				editor(pagePath);
			}
		}

		/// <summary>
		/// Writes the values of every group created so far, and keeps the stored values of the
		/// groups not created in this run.
		/// </summary>
		public void Save()
		{
			if (settingsFile == null)
			{
				return;
			}
			lock (groups)
			{
				foreach (KeyValuePair<string, IOptionGroup> pair in groups)
				{
					OptionGroup optionGroup = pair.Value as OptionGroup;
					if (optionGroup == null)
					{
						continue;
					}
					Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.Ordinal);
					foreach (string option in optionGroup.OptionNames)
					{
						object value = optionGroup.GetValue<object>(option);
						if (value is IConvertible)
						{
							values[option] = Convert.ToString(value, CultureInfo.InvariantCulture);
						}
					}
					storedValues[pair.Key] = values;
				}
				string directory = Path.GetDirectoryName(Path.GetFullPath(settingsFile));
				if (!Directory.Exists(directory))
				{
					Directory.CreateDirectory(directory);
				}
				XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
				using (XmlWriter writer = XmlWriter.Create(settingsFile, settings))
				{
					writer.WriteStartElement("Settings");
					foreach (KeyValuePair<string, Dictionary<string, string>> group in storedValues)
					{
						writer.WriteStartElement("OptionGroup");
						writer.WriteAttributeString("Name", group.Key);
						foreach (KeyValuePair<string, string> option in group.Value)
						{
							writer.WriteStartElement("Option");
							writer.WriteAttributeString("Name", option.Key);
							writer.WriteString(option.Value);
							writer.WriteEndElement();
						}
						writer.WriteEndElement();
					}
					writer.WriteEndElement();
				}
			}
		}

		/// <summary>
		/// A missing or unreadable settings file gives no stored values (the defaults stay).
		/// </summary>
		private void ReadSettings()
		{
			if (settingsFile == null || !File.Exists(settingsFile))
			{
				return;
			}
			try
			{
				XmlDocument document = new XmlDocument();
				document.Load(settingsFile);
				foreach (XmlElement group in document.SelectNodes("/Settings/OptionGroup"))
				{
					Dictionary<string, string> values = new Dictionary<string, string>(StringComparer.Ordinal);
					foreach (XmlElement option in group.SelectNodes("Option"))
					{
						values[option.GetAttribute("Name")] = option.InnerText;
					}
					storedValues[group.GetAttribute("Name")] = values;
				}
			}
			catch (Exception ex)
			{
				ServiceManager.TraceException(this, ex);
			}
		}

		/// <summary>
		/// A stored value the group no longer has or cannot take is passed over.
		/// </summary>
		/// <summary>
		/// A group takes the IoC container when its constructor asks for it, else nothing.
		/// </summary>
		private static IOptionGroup CreateGroup(Type groupType)
		{
			if (groupType.GetConstructor(new[] { typeof(IIocContainer) }) != null)
			{
				return (IOptionGroup)Activator.CreateInstance(groupType, new object[] { ServiceManager.Container });
			}
			return (IOptionGroup)Activator.CreateInstance(groupType, true);
		}

		private void ApplyStoredValues(string name, IOptionGroup group)
		{
			Dictionary<string, string> values;
			if (!storedValues.TryGetValue(name, out values))
			{
				return;
			}
			foreach (KeyValuePair<string, string> value in values)
			{
				if (!group.IsOptionSupported(value.Key))
				{
					continue;
				}
				try
				{
					group.SetValue(value.Key, value.Value);
				}
				catch (Exception ex)
				{
					ServiceManager.TraceException(this, ex);
				}
			}
		}
	}
}
