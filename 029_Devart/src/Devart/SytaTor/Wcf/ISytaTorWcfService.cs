using System;
using System.ServiceModel;

namespace Devart.SytaTor.Wcf
{
	/// <summary>
	/// What the add-ins (SSMS, Visual Studio) ask the running application over its named pipe.
	/// </summary>
	[ServiceContract(Namespace = "http://schemas.sytator.com/2024/wcf")]
	public interface ISytaTorWcfService
	{
		/// <summary>
		/// The id of the provider whose connections the application opens.
		/// </summary>
		[OperationContract]
		Guid GetProviderId();

		/// <summary>
		/// The id of the provider's debug engine.
		/// </summary>
		[OperationContract]
		Guid GetDebuggerId();

		/// <summary>
		/// The id of the editor factory that opens the provider's SQL documents.
		/// </summary>
		[OperationContract]
		Guid GetEditorFactoryId();

		/// <summary>
		/// The command group of the provider's database comparison.
		/// </summary>
		[OperationContract]
		string GetCompareCommandGroup();

		/// <summary>
		/// Builds the provider's command parameter from the description (its Type is the
		/// provider's own type code) and describes the parameter that results.
		/// </summary>
		[OperationContract]
		WcfCommandParameter BuildCommandParameter(WcfCommandParameter parameter);
	}
}
