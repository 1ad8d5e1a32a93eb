/*
 * Keeps the execution warnings settings: the script size limit and, per category, the names of the
 * active rules, both as persisted properties. Rule definitions are found by scanning the loaded
 * assemblies each time they are asked for. Every change reads the whole CategoryRules text into a
 * dictionary, edits it and writes it all back, so that text is the only state and the methods can
 * be called in any order.
 */
namespace Devart.SytaTor.ExecutionListener.ExecutionWarnings {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.ComponentModel.Composition.Primitives;
    using System.Linq;
    using System.Reflection;
    using Devart.Shell;
    using Devart.Shell.Common.OptionGroup;
    using Devart.SytaTor.ExecutionListener.Interfaces;

    /// <summary>
    /// Stored execution warnings settings. The active rules are kept as text, one entry per
    /// category: "{category id}:rule,rule;...". The rules are the [Rule] exports of the loaded
    /// assemblies.
    /// </summary>
    [OptionGroup(Name = "ExecutionWarningsOptions")]
    public class ExecutionWarningsOptionGroup : OptionGroup, IExecutionWarningsOptions {

        [Persistent]
        public int MaxScriptSize { get; set; }

        [Persistent]
        public string CategoryRules { get; set; }

        /// <summary>
        /// The categories a provider's rules are set for; this build assigns no connection
        /// categories (see CategoryHelper), so only the category of any connection is there.
        /// </summary>
        public static IEnumerable<ICategory> GetAvailableCategories(Guid providerId) {
            // providerId is not used, so every provider gets the same single category.
            return new ICategory[] { new AnyCategory() };
        }

        /// <summary>
        /// A new scan runs on every call and nothing is cached, so assemblies loaded later are
        /// picked up. Results keep assembly load order, then part order, and the same export is not
        /// merged if it is seen twice.
        /// </summary>
        public IEnumerable<RuleDefinition> GetAvailableDefinitions(Guid providerId) {
            var definitions = new List<RuleDefinition>();
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies()) {
                // Dynamic assemblies are skipped, as are assemblies that do not reference
                // System.ComponentModel.Composition, since they cannot declare these exports.
                if (assembly.IsDynamic || !assembly.GetReferencedAssemblies().Any(name => name.Name == "System.ComponentModel.Composition")) {
                    continue;
                }
                foreach (ComposablePartDefinition part in new AssemblyCatalog(assembly).Parts) {
                    foreach (var export in part.ExportDefinitions.Where(export => export.ContractName == typeof(IRule).FullName)) {
                        var definition = new RuleDefinition(new ExportDefinition(part, export));
                        if (definition.ProviderId == providerId) {
                            definitions.Add(definition);
                        }
                    }
                }
            }
            return definitions;
        }

        /// <summary>
        /// Name matching is ordinal and case-sensitive through List.Contains. A stored name that no
        /// longer has a definition is dropped from the result without error.
        /// </summary>
        public IEnumerable<RuleDefinition> GetActiveDefinitions(Guid providerId, Guid categoryId) {
            var names = this.GetRules(categoryId);
            return this.GetAvailableDefinitions(providerId).Where(definition => names.Contains(definition.Name)).ToList();
        }

        /// <summary>
        /// A rule that is already listed is not added again, but the text is still rewritten. For
        /// example, on an empty setting, adding "R1" gives "{id}:R1", where id is the category Guid
        /// in braces.
        /// </summary>
        public void AddCategoryRule(Guid categoryId, string ruleName) {
            var rules = this.ReadRules();
            if (!rules.ContainsKey(categoryId)) {
                rules.Add(categoryId, new List<string>());
            }
            if (!rules[categoryId].Contains(ruleName)) {
                rules[categoryId].Add(ruleName);
            }
            this.WriteRules(rules);
        }

        /// <summary>
        /// A category whose last rule is removed stays in the text as "{id}:". It reads back as an
        /// empty list, because empty entries are dropped.
        /// </summary>
        public void RemoveCategoryRule(Guid categoryId, string ruleName) {
            var rules = this.ReadRules();
            if (rules.ContainsKey(categoryId)) {
                rules[categoryId].Remove(ruleName);
            }
            this.WriteRules(rules);
        }

        private List<string> GetRules(Guid categoryId) {
            List<string> names;
            return this.ReadRules().TryGetValue(categoryId, out names) ? names : new List<string>();
        }

        private Dictionary<Guid, List<string>> ReadRules() {
            var rules = new Dictionary<Guid, List<string>>();
            // A null or empty setting gives an empty dictionary. Each entry must contain a ':'
            // after its Guid. A Guid that appears twice keeps its last list.
            foreach (var entry in (this.CategoryRules ?? string.Empty).Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)) {
                var parts = entry.Split(':');
                rules[new Guid(parts[0])] = parts[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
            return rules;
        }

        private void WriteRules(Dictionary<Guid, List<string>> rules) {
            // The "B" format writes the Guid in braces, which the Guid constructor in ReadRules
            // parses back. Categories are written in dictionary enumeration order.
            this.CategoryRules = string.Join(";", rules.Select(pair => pair.Key.ToString("B") + ":" + string.Join(",", pair.Value)));
        }

        /// <summary>
        /// The category of any connection.
        /// </summary>
        private class AnyCategory : ICategory {
            public Guid Id {
                get { return Guid.Empty; }
            }

            public string Name {
                get { return ExecutionWarningsSR.AnyCategoryName; }
            }

            public override string ToString() {
                return this.Name;
            }
        }
    }
}
