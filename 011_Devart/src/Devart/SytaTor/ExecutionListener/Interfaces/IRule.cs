namespace Devart.SytaTor.ExecutionListener.Interfaces {
    /// <summary>
    /// A rule of the execution warnings, exported with [Rule] and created by RuleDefinition for a
    /// parsing context.
    /// </summary>
    public interface IRule {
    }
}
