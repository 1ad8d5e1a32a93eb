using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo
{
	/// <summary>
	/// Makes the texts of the parameter info tip of a routine.
	/// </summary>
	internal class ParameterInfoContentGenerator : IParameterInfoContentGenerator
	{
		/// <summary>
		/// The result part of the tip: "returns" and the data type of a typed declaration (a scalar
		/// function); an empty string for a procedure, an untyped declaration or none.
		/// </summary>
		public virtual string GetReturnText(IDeclaration declaration)
		{
			TypedDeclaration typedDeclaration = declaration as TypedDeclaration;
			if (typedDeclaration == null || typedDeclaration.DataTypeInfo == null || declaration.Type == DeclarationType.Procedure)
				return string.Empty;
			return "returns " + typedDeclaration.DataTypeInfo.Name;
		}
	}
}
