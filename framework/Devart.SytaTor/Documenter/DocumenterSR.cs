/*
 * Fixed English captions and messages for the documenter, each a property returning a constant
 * string. Entries holding {0} are format strings whose one argument the caller fills in.
 */
namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The documenter's captions and messages.
	/// </summary>
	public static class DocumenterSR
	{
		/// <summary>
		/// Labels such as this one and Created carry their own trailing colon.
		/// </summary>
		public static string Author
		{
			get { return "Author:"; }
		}

		public static string Breadcrumbs
		{
			get { return "Breadcrumbs"; }
		}

		public static string Browse
		{
			get { return "Browse..."; }
		}

		public static string CommandLineProgressCompleted
		{
			get { return "Completed"; }
		}

		public static string Created
		{
			get { return "Created:"; }
		}

		public static string DescriptionColumn
		{
			get { return "Description"; }
		}

		/// <summary>
		/// Output file and output folder are separate captions with different texts.
		/// </summary>
		public static string DocumenterCmdEditor_OutputFile
		{
			get { return "Output file"; }
		}

		public static string DocumenterCmdEditor_OutputFolder
		{
			get { return "Output folder"; }
		}

		/// <summary>
		/// Takes one argument, placed inside the quotes after project. The text names the
		/// /connection option literally.
		/// </summary>
		public static string ErrorConnectionNotSpecifiedCmd
		{
			get { return "The project '{0}' has no connection, and none was given with /connection."; }
		}

		public static string ErrorDocumentationPathInvalid
		{
			get { return "The documentation path is not valid."; }
		}

		/// <summary>
		/// Same text as GeneratingDocumentation and without a placeholder, unlike
		/// GenerationProgress.
		/// </summary>
		public static string Generating
		{
			get { return "Generating documentation"; }
		}

		/// <summary>
		/// Needs one format argument for {0}, which follows the word Generating.
		/// </summary>
		public static string GenerationProgress
		{
			get { return "Generating {0}"; }
		}

		public static string Header
		{
			get { return "Header"; }
		}

		public static string IncludeColumn
		{
			get { return "Include"; }
		}

		public static string KeyInfoDescriptionPrimaryKey
		{
			get { return "Primary key"; }
		}

		public static string NameColumn
		{
			get { return "Name"; }
		}

		/// <summary>
		/// Same text as NameColumn; the two are separate properties, so either can change alone.
		/// </summary>
		public static string NameProperty
		{
			get { return "Name"; }
		}

		/// <summary>
		/// Off and On are returned as plain words with no formatting.
		/// </summary>
		public static string Off
		{
			get { return "Off"; }
		}

		public static string On
		{
			get { return "On"; }
		}

		/// <summary>
		/// Needs one format argument, which follows the word Opening.
		/// </summary>
		public static string OpeningFile
		{
			get { return "Opening {0}"; }
		}

		public static string ProjectDescription
		{
			get { return "Project description"; }
		}

		public static string Properties
		{
			get { return "Properties"; }
		}

		public static string PropertyNameAction
		{
			get { return "Action"; }
		}

		public static string PropertyNameColumns
		{
			get { return "Columns"; }
		}

		public static string PropertyNameDefault
		{
			get { return "Default"; }
		}

		/// <summary>
		/// Same text as DescriptionColumn.
		/// </summary>
		public static string PropertyNameDescription
		{
			get { return "Description"; }
		}

		public static string PropertyNameKey
		{
			get { return "Key"; }
		}

		public static string PropertyNameLength
		{
			get { return "Length"; }
		}

		public static string PropertyNameNulls
		{
			get { return "Nulls"; }
		}

		public static string PropertyNameOwner
		{
			get { return "Owner"; }
		}

		public static string PropertyNamePermission
		{
			get { return "Permission"; }
		}

		public static string PropertyNamePermissions
		{
			get { return "Permissions"; }
		}

		public static string PropertyNameSqlScript
		{
			get { return "SQL Script"; }
		}

		public static string PropertyNameType
		{
			get { return "Type"; }
		}

		public static string PropertyNameUnique
		{
			get { return "Unique"; }
		}

		public static string PropertyObjectName
		{
			get { return "Object Name"; }
		}

		public static string PropertyObjectType
		{
			get { return "Object Type"; }
		}

		public static string Title
		{
			get { return "Title"; }
		}

		public static string ValueColumn
		{
			get { return "Value"; }
		}

		/// <summary>
		/// Both loading messages take one format argument at the end of the text.
		/// </summary>
		public static string LoadingConnection
		{
			get { return "Connecting to {0}"; }
		}

		public static string LoadingDatabase
		{
			get { return "Loading database {0}"; }
		}

		public static string GenerateButtonText
		{
			get { return "Generate"; }
		}

		/// <summary>
		/// Same text as Generating.
		/// </summary>
		public static string GeneratingDocumentation
		{
			get { return "Generating documentation"; }
		}

		public static string NewDocumentationCommandText
		{
			get { return "New Documentation"; }
		}

		/// <summary>
		/// A full sentence, ending with a period, unlike the short command text above it.
		/// </summary>
		public static string NewDocumentationCommandDescription
		{
			get { return "Creates the documentation of the databases of a connection."; }
		}

		public static string DocumentationCaption
		{
			get { return "Documentation"; }
		}

		public static string SectionsToInclude
		{
			get { return "Sections to Include"; }
		}

		public static string SaveCommandLineCommandText
		{
			get { return "Save Command Line..."; }
		}
	}
}
