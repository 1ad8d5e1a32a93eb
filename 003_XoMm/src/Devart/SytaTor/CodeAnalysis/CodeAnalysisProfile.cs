using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Resources;

using Devart.Shell;
using Devart.Shell.Common.OptionGroup;
using Devart.SytaTor.Utils.Profiles;

namespace Devart.SytaTor.CodeAnalysis {
	/// <summary>
	/// A set of code analysis rules. Each rule is a property of a derived class marked with
	/// <see cref="CodeAnalysisRuleInfoAttribute"/>; the constructor fills every such property with a
	/// rule built from its attribute. The enabled states are kept in the option group
	/// <see cref="OptionGroupName"/>, one option per rule (its MappingOption name, else the
	/// property name).
	/// </summary>
	public abstract class CodeAnalysisProfile {

		/// <summary>
		/// The option group holding the enabled state of each rule.
		/// </summary>
		public const string OptionGroupName = "CodeAnalysisProfiles";

		private readonly List<CodeAnalysisRule> rules = new List<CodeAnalysisRule>();

		/// <summary>
		/// Fills the rule properties; a <see cref="ProfileKind.User"/> profile then takes the states
		/// saved in the options.
		/// </summary>
		protected CodeAnalysisProfile(ProfileKind kind) {
			this.Kind = kind;

			foreach (PropertyInfo property in this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public)) {
				CodeAnalysisRuleInfoAttribute info = (CodeAnalysisRuleInfoAttribute)Attribute.GetCustomAttribute(property, typeof(CodeAnalysisRuleInfoAttribute));
				if (info == null || property.PropertyType != typeof(CodeAnalysisRule)) {
					continue;
				}
				MappingOptionAttribute mapping = (MappingOptionAttribute)Attribute.GetCustomAttribute(property, typeof(MappingOptionAttribute));
				CodeAnalysisRule rule = new CodeAnalysisRule(mapping != null ? mapping.OptionName : property.Name, info.Code, info.Group, info.Category, info.AnalyzerType, info.EnabledByDefault, this.GetText(info.Code));
				property.GetSetMethod(true).Invoke(this, new object[] { rule });
				this.rules.Add(rule);
			}

			if (kind == ProfileKind.User) {
				IOptionsService options = ServiceManager.Options;
				if (options != null) {
					this.Load(options.GetOptionGroup(OptionGroupName));
				}
			}
		}

		/// <summary>
		/// Where the texts of the rules are looked up, by rule code.
		/// </summary>
		protected abstract ResourceManager ResourceManager { get; }

		public ProfileKind Kind { get; private set; }

		/// <summary>
		/// The rules in the order the profile declares them.
		/// </summary>
		public IEnumerable<CodeAnalysisRule> Rules {
			get { return this.rules; }
		}

		/// <summary>
		/// The rule of the code; null when the profile has none.
		/// </summary>
		public CodeAnalysisRule GetRule(string code) {
			return this.rules.FirstOrDefault(r => string.Equals(r.Code, code, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Takes the enabled states the group holds; a rule the group does not name keeps its
		/// state.
		/// </summary>
		public void Load(IOptionGroup group) {
			if (group == null) {
				return;
			}
			foreach (CodeAnalysisRule rule in this.rules) {
				if (group.IsOptionSupported(rule.Name)) {
					rule.Enabled = group.GetValue<bool>(rule.Name);
				}
			}
		}

		/// <summary>
		/// Writes the enabled state of every rule the group has an option for.
		/// </summary>
		public void Save(IOptionGroup group) {
			if (group == null) {
				throw new ArgumentNullException("group");
			}
			foreach (CodeAnalysisRule rule in this.rules) {
				if (group.IsOptionSupported(rule.Name)) {
					group.SetValue(rule.Name, rule.Enabled);
				}
			}
		}

		private string GetText(string code) {
			ResourceManager resources = this.ResourceManager;
			string text = resources != null ? resources.GetString(code) : null;
			return string.IsNullOrEmpty(text) ? code : text;
		}
	}
}
