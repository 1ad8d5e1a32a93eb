using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo
{
	/// <summary>
	/// Makes the texts of the parameter info tip of a routine.
	/// </summary>
	internal interface IParameterInfoContentGenerator
	{
		string GetReturnText(IDeclaration declaration);
	}
}
