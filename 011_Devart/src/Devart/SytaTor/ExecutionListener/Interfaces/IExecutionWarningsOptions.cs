namespace Devart.SytaTor.ExecutionListener.Interfaces {
    using System;
    using System.Collections.Generic;
    using Devart.SytaTor.ExecutionListener.ExecutionWarnings;

    /// <summary>
    /// The execution warnings settings: which rules are active per connection category, and the
    /// largest script to analyze.
    /// </summary>
    public interface IExecutionWarningsOptions {
        int MaxScriptSize { get; set; }

        IEnumerable<RuleDefinition> GetAvailableDefinitions(Guid providerId);

        IEnumerable<RuleDefinition> GetActiveDefinitions(Guid providerId, Guid categoryId);

        void AddCategoryRule(Guid categoryId, string ruleName);

        void RemoveCategoryRule(Guid categoryId, string ruleName);
    }
}
