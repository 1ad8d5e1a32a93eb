/*
 * Loads an embedded XML resource once into a case-insensitive map from object kind (Table,
 * Procedure, Function) to a case-insensitive map of deprecated names and their optional
 * replacements. IsDeprecated reads that map through a static instance that is built when the type
 * is first used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Devart.SytaTor.CodeAnalysis.SqlServer {
	internal class DeprecatedObjectRegistry {

		#region Registry

		/// <summary>
		/// Deprecated objects map.
		/// </summary>
		private readonly Dictionary<string, Dictionary<string, string>> registry = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

		private DeprecatedObjectRegistry() {
			using (Stream stream = this.GetType().Assembly.GetManifestResourceStream("Devart.SytaTor.CodeAnalysis.SqlServer.DeprecatedObjects.xml")) {
				XDocument doc = XDocument.Parse(new StreamReader(stream).ReadToEnd());

				this.LoadObjects(doc, "Table");
				this.LoadObjects(doc, "Procedure");
				this.LoadObjects(doc, "Function");
			}
		}

		private void LoadObjects(XDocument doc, string objectType) {
			// Each "object" element under root/objectType adds its name attribute as a key; a
			// missing replacement attribute stores null, and a repeated name makes ToDictionary
			// throw.
			this.Registry[objectType] = doc.Element("root").Element(objectType).Elements("object").ToDictionary(x => x.Attribute("name").Value, x => x.Attribute("replacement")?.Value, StringComparer.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Gets the registry.
		/// </summary>
		private Dictionary<string, Dictionary<string, string>> Registry => this.registry;
		
		#endregion

		/// <summary>
		/// Only the three loaded kinds are valid keys, so any other objectType throws
		/// KeyNotFoundException; names match regardless of case.
		/// </summary>
		internal static bool IsDeprecated(string objectType, string name) {
			return DeprecatedObjectRegistry.instance.Registry[objectType].ContainsKey(name);
		}

		/// <summary>
		/// This is built during type initialization, so a missing resource or bad XML surfaces as a
		/// TypeInitializationException on first use.
		/// </summary>
		private static readonly DeprecatedObjectRegistry instance = new DeprecatedObjectRegistry();
}
}
