namespace Devart.SytaTor.ExecutionListener.Interfaces {
    /// <summary>
    /// The script a rule is created for (passed to the rule's constructor by
    /// RuleDefinition.CreateRule).
    /// </summary>
    public interface IParsingContext {
    }
}
