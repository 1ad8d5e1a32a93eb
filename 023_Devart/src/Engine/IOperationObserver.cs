/// <summary>
/// A document told when the operations of its engine start and end.
/// </summary>
internal interface IOperationObserver
{
    /// <param name="showOkButton">Whether the progress shows an OK button when the operation
    /// ends (operations the user started; not the refresh).</param>
    void OnOperationStarted(bool showOkButton);

    void OnOperationCompleted();
}
