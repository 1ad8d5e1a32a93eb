namespace Devart.SytaTor.ExecutionListener.Interfaces {
    /// <summary>
    /// An exported part: the type that exports it and the metadata of its export attribute.
    /// </summary>
    public interface IExportDefinition {
        /// <summary>
        /// The assembly-qualified name of the exporting type.
        /// </summary>
        string Type { get; }

        /// <summary>
        /// The metadata value named name, or default(T) when the export has none. A Type value
        /// read as a string gives the type's assembly-qualified name.
        /// </summary>
        T GetProperty<T>(string name);
    }
}
