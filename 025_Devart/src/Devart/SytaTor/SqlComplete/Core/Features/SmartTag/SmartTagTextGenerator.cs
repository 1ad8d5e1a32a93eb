using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Generators;
using Devart.Shell;

namespace Devart.SytaTor.SqlComplete.Core.Features.SmartTag
{
	/// <summary>
	/// Makes the text a smart tag on an object inserts (its script); each server provider gives
	/// the script's source text.
	/// </summary>
	internal abstract class SmartTagTextGenerator
	{
		protected readonly ISqlCompleteEnvironmentDescriptor environment;

		protected readonly ISchemaObjectNameConverter nameConverter;

		protected SmartTagTextGenerator(IIocContainer container, IStringListEx transactionLog, ISqlCompleteEnvironmentDescriptor environment)
		{
			Container = container;
			TransactionLog = transactionLog;
			this.environment = environment;
			nameConverter = container.Resolve<ISchemaObjectNameConverter>();
			NameGenerator = container.IsRegistered<NameGenerator>() ? container.Resolve<NameGenerator>() : new NameGenerator();
		}

		protected IIocContainer Container { get; private set; }

		/// <summary>
		/// Where the steps of the generation are written; may be null.
		/// </summary>
		protected IStringListEx TransactionLog { get; private set; }

		protected NameGenerator NameGenerator { get; private set; }

		/// <summary>
		/// The script of the object with the caret's place in it; null when the object has none.
		/// </summary>
		public CompletionResult GenerateText(int caretOffset, IDeclaration object2script, EntireContext context)
		{
			CompletionResult result = GenerateSourceText(caretOffset, object2script, context);
			if (result != null && TransactionLog != null)
				TransactionLog.Add(object2script.ToString());
			return result;
		}

		protected abstract CompletionResult GenerateSourceText(int caretOffset, IDeclaration object2script, EntireContext context);

		/// <summary>
		/// Whether the column item at the index of a generated column list carries its table.
		/// </summary>
		protected virtual QualificationType GetColumnQualificationType(int itemIndex)
		{
			return QualificationType.Unqualified;
		}

		/// <summary>
		/// The value a generated call gives a parameter.
		/// </summary>
		protected virtual string GetParamDefaultValue(TypedDeclaration param)
		{
			return "NULL";
		}
	}
}
