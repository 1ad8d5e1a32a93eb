using Devart.SytaTor.DeclarationRepository;

namespace Devart.SytaTor.SqlComplete.Core.Search
{
	/// <summary>
	/// A queued update: the declaration, why, and the property to make anew.
	/// </summary>
	internal class DeclarationUpdateInfo
	{
		public DeclarationUpdateInfo(IDeclaration declaration, DeclarationUpdateReason reason, string propertyId)
		{
			Declaration = declaration;
			Reason = reason;
			PropertyId = propertyId;
		}

		public IDeclaration Declaration { get; private set; }

		public DeclarationUpdateReason Reason { get; private set; }

		public string PropertyId { get; private set; }
	}
}
