namespace Devart.SytaTor.SourceControl
{
    /// <summary>
    /// What a change item is about: an object's schema or a table's data.
    /// </summary>
    public enum ComparisonObjectType
    {
        Schema,
        Data
    }
}
