/*
 * Holds the SQL Server documenter's captions and messages as fixed English strings. Each property
 * returns a literal, so every read gives the same text and nothing is looked up at run time. Two
 * messages are format patterns that callers fill in with a database name and state.
 */
namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The SQL Server documenter's captions and messages.
	/// </summary>
	internal static class SqlDocumenterSR
	{
		public static string DatabaseIsNotOnlineMessage
		{
			// {0} takes the database name and {1} its state; String.Format with fewer than two
			// arguments throws FormatException.
			get { return "The database '{0}' cannot be documented: its state is {1}."; }
		}

		public static string DatabaseRestictedUserMessage
		{
			// Takes the same two arguments, the database name and its state.
			get { return "The database '{0}' cannot be documented: its access is restricted to privileged users (state {1})."; }
		}

		public static string KeyInfoDescriptionClusterKey
		{
			get { return "Clustered key"; }
		}

		/// <summary>
		/// Help text for a Yes/No switch whose default is Yes.
		/// </summary>
		public static string PermissionsCommandLineParameterDescription
		{
			get { return "Yes (default) to document the permissions of the objects, No to leave them out."; }
		}

		public static string PropertyNameAssembly
		{
			get { return "Assembly"; }
		}

		public static string PropertyNameBaseType
		{
			get { return "Base Type"; }
		}

		public static string PropertyNameBoundRule
		{
			get { return "Bound Rule"; }
		}

		public static string PropertyNameDependentMessageTypes
		{
			get { return "Message Types"; }
		}

		public static string PropertyNameDependsOn
		{
			get { return "Depends On"; }
		}

		/// <summary>
		/// Caption of the extended-properties section.
		/// </summary>
		public static string PropertyNameExtendedProperties
		{
			get { return "Extended Properties"; }
		}

		public static string PropertyNameFile
		{
			get { return "File"; }
		}

		public static string PropertyNameOriginalFilename
		{
			get { return "Original File Name"; }
		}

		public static string PropertyNameRelatedFiles
		{
			get { return "Related Files"; }
		}

		public static string PropertyNameSignatures
		{
			get { return "Signatures"; }
		}

		public static string PropertyNameUsedBy
		{
			get { return "Used By"; }
		}

		public static string PropertyNameValue
		{
			get { return "Value"; }
		}

		public static string PropertyNameVisibility
		{
			get { return "Visibility"; }
		}
	}
}
