/*
 * Defines the schema, object name and object type parameters that the metadata chat tools offer.
 * There is one static instance of each, shared by every tool that lists it.
 */
using Devart.SytaTor.Copilot.Data.Chat;

namespace Devart.SytaTor.Copilot.Metadata
{
	/// <summary>
	/// The parameters the metadata tools share.
	/// </summary>
	public static class ChatToolParameters
	{
		/// <summary>
		/// Optional. DdlMetadataProvider and DeclarationMetadataProvider use dbo when no schema
		/// name is taken from the call.
		/// </summary>
		public static readonly ChatToolParameter SchemaName = new ChatToolParameter { Name = "schemaName", Description = "The schema of the object; dbo when omitted", IsRequired = false };

		public static readonly ChatToolParameter ObjectName = new ChatToolParameter { Name = "objectName", Description = "The name of the object", IsRequired = true };

		public static readonly ChatToolParameter ObjectType = new ChatToolParameter { Name = "objectType", Description = "The type of the object", IsRequired = true };
	}
}
