/*
 * Marks a class as a MEF export under the IRule contract. As a metadata attribute, its public
 * properties are published as export metadata. RuleDefinition later reads that metadata back by
 * property name, so the property names here and the string keys there must stay in step.
 */
namespace Devart.SytaTor.ExecutionListener.ExecutionWarnings {
    using System;
    using System.ComponentModel.Composition;
    using System.Diagnostics.CodeAnalysis;
    using Devart.Shell;
    using Devart.Shell.Common.Utils;
    using Devart.SytaTor.ExecutionListener.Interfaces;


    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class)]
    public class RuleAttribute : ExportAttribute {
        private readonly string _providerId;
        private readonly string _name;

        private string _displayNameProperty;
        private Type _displayNameResource;

        private string _descriptionProperty;
        private Type _descriptionResource;

        /// <summary>
        /// RuleDefinition passes providerId to the Guid constructor, so it must be in a Guid
        /// format. Otherwise building the definition throws.
        /// </summary>
        public RuleAttribute(string providerId, string name)
            : base(typeof(IRule)) {

            this._providerId = providerId;
            this._name = name;
        }

        public string ProviderId {
            get { return _providerId; }
        }

        public string Name {
            get { return this._name; }
        }

        /// <summary>
        /// RuleDefinition resolves the display name only when both this property name and
        /// DisplayNameResource are set; if either is missing, the display name stays null.
        /// </summary>
        public string DisplayNameProperty {
            get { return _displayNameProperty; }
            set { _displayNameProperty = value; }
        }

        public Type DisplayNameResource {
            get { return _displayNameResource; }
            set { _displayNameResource = value; }
        }

        /// <summary>
        /// Same pairing as the display name: a description is produced only when both the property
        /// name and DescriptionResource are present.
        /// </summary>
        public string DescriptionProperty {
            get { return _descriptionProperty; }
            set { _descriptionProperty = value; }
        }

        public Type DescriptionResource {
            get { return _descriptionResource; }
            set { _descriptionResource = value; }
        }
    }
}
