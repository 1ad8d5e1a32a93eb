/*
 * Builds a rule description from the metadata of a RuleAttribute export, read by property name.
 * The constructor resolves the provider id, the name, the rule's type and, when available, a
 * localized display name and description. CreateRule then makes rule instances of that type for a
 * parsing context.
 */
namespace Devart.SytaTor.ExecutionListener.ExecutionWarnings {
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using Devart.Shell;
    using Devart.Shell.Common.Utils;
    using Devart.SytaTor.ExecutionListener.Interfaces;

    public class RuleDefinition {
        private readonly string _name;
        private readonly Guid _providerId;

        private readonly string _displayName;
        private readonly string _description;

        private readonly Type _type;

        public RuleDefinition(IExportDefinition definition) {
            Devart.ComponentModel.Argument.VerifyNotNull(definition, "definition");

            // The Guid constructor throws ArgumentNullException when the metadata has no provider
            // id and FormatException when the text is not a Guid, so a bad export fails here.
            this._providerId = new Guid(definition.GetProperty<string>("ProviderId"));
            this._name = definition.GetProperty<string>("Name");
            // Type.GetType returns null when the type name cannot be resolved, and CreateRule has
            // no other way to find the type.
            this._type = Type.GetType(definition.Type);

            var displayNameResource = definition.GetProperty<string>("DisplayNameResource");
            var displayNameProperty = definition.GetProperty<string>("DisplayNameProperty");

            // Both the resource type name and the property name are needed to look up the text;
            // with either one empty, _displayName stays null.
            if (!string.IsNullOrEmpty(displayNameProperty) && !string.IsNullOrEmpty(displayNameResource)) {
                this._displayName = Accessor.Get<string>(Type.GetType(displayNameResource), displayNameProperty);
            }

            var descriptionResource = definition.GetProperty<string>("DescriptionResource");
            var descriptionProperty = definition.GetProperty<string>("DescriptionProperty");

            // Mirrors the display-name lookup. If either value is empty, _description stays null.
            if (!string.IsNullOrEmpty(descriptionProperty) && !string.IsNullOrEmpty(descriptionResource)) {
                this._description = Accessor.Get<string>(Type.GetType(descriptionResource), descriptionProperty);
            }
        }

        public string Name {
            get { return this._name; }
        }

        public Guid ProviderId {
            get { return this._providerId; }
        }

        public string DisplayName {
            get { return this._displayName; }
        }

        public string Description {
            get { return this._description; }
        }

        private Type RuleType {
            get { return this._type; }
        }

        /// <summary>
        /// Creates a new instance on each call by passing context as the only constructor argument.
        /// The rule type therefore needs a public constructor that accepts an IParsingContext.
        /// </summary>
        public IRule CreateRule(IParsingContext context) {
            return (IRule)Activator.CreateInstance(this.RuleType, context);
        }
    }
}
