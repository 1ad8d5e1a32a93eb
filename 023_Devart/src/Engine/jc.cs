/// <summary>
/// The sides an operation moves objects between.
/// </summary>
internal enum jc
{
    None,
    /// <summary>
    /// The linked database.
    /// </summary>
    Database,
    /// <summary>
    /// The linked folder of the repository.
    /// </summary>
    SourceFolder,
    /// <summary>
    /// The scripts folder of the database (the document options' DatabaseFolderPath).
    /// </summary>
    DatabaseFolder
}
