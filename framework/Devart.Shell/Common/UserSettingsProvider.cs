using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;

namespace Devart.Shell.Common
{
	/// <summary>
	/// Base of the user-settings providers; each describes itself by its [UserSettingsOption]. A
	/// provider saves and restores the option group named by its Id: Export writes the values of
	/// the providers' groups to a file, Import sets them again from it (and saves them as an edit
	/// of the options does).
	/// </summary>
	public abstract class UserSettingsProvider
	{
		/// <summary>
		/// The Id of the provider's [UserSettingsOption]: the name of the option group it saves.
		/// </summary>
		public string Id
		{
			get
			{
				UserSettingsOptionAttribute option = (UserSettingsOptionAttribute)Attribute.GetCustomAttribute(GetType(), typeof(UserSettingsOptionAttribute), false);
				return option != null ? option.Id : null;
			}
		}

		/// <summary>
		/// Writes a UserSettings element holding an Option element per option of the group (the
		/// options whose values are no simple values are left out).
		/// </summary>
		public virtual void SaveSettings(XmlWriter writer)
		{
			writer.WriteStartElement("UserSettings");
			writer.WriteAttributeString("Id", Id);
			IOptionsService options = ServiceManager.Options;
			Devart.Shell.OptionGroup group = options != null ? options.GetOptionGroup(Id) as Devart.Shell.OptionGroup : null;
			if (group != null)
			{
				foreach (string option in group.OptionNames)
				{
					object value = group.GetValue<object>(option);
					if (value is IConvertible)
					{
						writer.WriteStartElement("Option");
						writer.WriteAttributeString("Name", option);
						writer.WriteString(Convert.ToString(value, CultureInfo.InvariantCulture));
						writer.WriteEndElement();
					}
				}
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Sets the options of the group from the Option elements of a UserSettings element and
		/// saves the group; an option the group does not have or a value it cannot take is passed
		/// over.
		/// </summary>
		public virtual void LoadSettings(XmlElement settings)
		{
			IOptionsService options = ServiceManager.Options;
			IOptionGroup group = options != null ? options.StartEditGroup(Id) : null;
			if (group == null)
			{
				return;
			}
			foreach (XmlElement option in settings.SelectNodes("Option"))
			{
				string name = option.GetAttribute("Name");
				if (!group.IsOptionSupported(name))
				{
					continue;
				}
				try
				{
					group.SetValue(name, option.InnerText);
				}
				catch (Exception ex)
				{
					ServiceManager.TraceException(this, ex);
				}
			}
			options.FinishEditGroup(Id, true);
		}

		/// <summary>
		/// Writes the settings of the providers to the file.
		/// </summary>
		public static void Export(string fileName, IEnumerable<UserSettingsProvider> providers)
		{
			XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
			using (XmlWriter writer = XmlWriter.Create(fileName, settings))
			{
				writer.WriteStartElement("Settings");
				foreach (UserSettingsProvider provider in providers)
				{
					provider.SaveSettings(writer);
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Restores the settings the file holds for each of the providers; a provider the file has
		/// nothing for keeps its settings.
		/// </summary>
		public static void Import(string fileName, IEnumerable<UserSettingsProvider> providers)
		{
			if (!File.Exists(fileName))
			{
				throw new FileNotFoundException(null, fileName);
			}
			XmlDocument document = new XmlDocument();
			document.Load(fileName);
			List<XmlElement> elements = document.SelectNodes("/Settings/UserSettings").Cast<XmlElement>().ToList();
			foreach (UserSettingsProvider provider in providers)
			{
				XmlElement element = elements.FirstOrDefault(e => string.Equals(e.GetAttribute("Id"), provider.Id, StringComparison.OrdinalIgnoreCase));
				if (element != null)
				{
					provider.LoadSettings(element);
				}
			}
		}
	}
}
