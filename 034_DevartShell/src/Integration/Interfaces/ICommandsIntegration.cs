namespace Devart.Shell.Integration.Interfaces
{
  public interface ICommandsIntegration
  {
    /// <summary>
    /// Behavior takes CommandBehaviour flags, which may be combined, such as DefaultDisabled |
    /// DynamicText.
    /// </summary>
    void Add(string name, string group, string category, string text, string toolTip, int imageId, CommandBehaviour behavior);
    /// <summary>
    /// Same as the full form with no image (-1) and CommandBehaviour.None.
    /// </summary>
    void Add(string name, string group, string category, string text, string toolTip);
    /// <summary>
    /// Same as the full form with CommandBehaviour.None.
    /// </summary>
    void Add(string name, string group, string category, string text, string toolTip, int imageId);
    bool Contains(string commandName, string commandGroup);

    void AddGroup(string name);
    bool ContainsGroup(string name);
  }
}
