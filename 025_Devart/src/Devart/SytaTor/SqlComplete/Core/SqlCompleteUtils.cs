using Devart.SytaTor.DeclarationRepository;
using Devart.SytaTor.SqlComplete.Core.Search;

namespace Devart.SytaTor.SqlComplete.Core
{
	/// <summary>
	/// Small helpers of the completion core.
	/// </summary>
	internal static class SqlCompleteUtils
	{
		/// <summary>
		/// The update that makes the declaration's property anew for the reason given.
		/// </summary>
		public static DeclarationUpdateInfo GetUpdateInfo(IDeclaration declaration, DeclarationUpdateReason reason, string propertyId)
		{
			return new DeclarationUpdateInfo(declaration, reason, propertyId);
		}
	}
}
