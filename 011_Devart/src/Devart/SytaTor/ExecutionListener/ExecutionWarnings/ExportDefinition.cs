namespace Devart.SytaTor.ExecutionListener.ExecutionWarnings {
    using System;
    using System.ComponentModel.Composition.Primitives;
    using System.ComponentModel.Composition.ReflectionModel;
    using Devart.SytaTor.ExecutionListener.Interfaces;

    /// <summary>
    /// An export of a MEF catalog (e.g. a [Rule] class) as IExportDefinition: the part's type and
    /// the metadata of the export. A Type in the metadata (RuleAttribute stores its resources as
    /// types) is read as a string as its assembly-qualified name.
    /// </summary>
    public class ExportDefinition : IExportDefinition {
        private readonly ComposablePartDefinition part;
        private readonly System.ComponentModel.Composition.Primitives.ExportDefinition export;

        public ExportDefinition(ComposablePartDefinition part, System.ComponentModel.Composition.Primitives.ExportDefinition export) {
            this.part = Devart.ComponentModel.Argument.VerifyNotNull(part, "part");
            this.export = Devart.ComponentModel.Argument.VerifyNotNull(export, "export");
        }

        public string Type {
            get { return ReflectionModelServices.GetPartType(this.part).Value.AssemblyQualifiedName; }
        }

        public T GetProperty<T>(string name) {
            object value;
            if (!this.export.Metadata.TryGetValue(name, out value) || value == null) {
                return default(T);
            }
            if (typeof(T) == typeof(string) && value is Type) {
                return (T)(object)((Type)value).AssemblyQualifiedName;
            }
            return (T)value;
        }
    }
}
