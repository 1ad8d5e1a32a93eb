using System;

namespace Devart.SytaTor.Documenter.ConsoleMode
{
	/// <summary>
	/// The switches of the "document" command, one field per switch (SwitchAttribute names it).
	/// The settings editor collects them and the command line reads them.
	/// </summary>
	public class DocumenterCommandLineParameters : BaseCommandLineParameters
	{
		/// <summary>
		/// The connection string.
		/// </summary>
		[Switch("connection")]
		public string Connection;

		/// <summary>
		/// The documenter project file (.ddoc).
		/// </summary>
		[Switch("projfile")]
		public string ProjFile;

		/// <summary>
		/// A comma list of databases, or ALLDATABASES.
		/// </summary>
		[Switch("database")]
		public string Databases;

		/// <summary>
		/// The folder the documentation is written into.
		/// </summary>
		[Switch("path")]
		public string Path;

		/// <summary>
		/// The name of the output folder (HTML, Markdown) or file (PDF) inside Path.
		/// </summary>
		[Switch("output")]
		public string Output;

		/// <summary>
		/// Html, Markdown or Pdf; null keeps the project's format.
		/// </summary>
		[Switch("format")]
		public FileFormat? DocumentFormat;

		/// <summary>
		/// The cover page's title.
		/// </summary>
		[Switch("title")]
		public string DocTitle;

		/// <summary>
		/// The cover page's description.
		/// </summary>
		[Switch("description")]
		public string DocDescription;

		/// <summary>
		/// The cover page's logo image file.
		/// </summary>
		[Switch("logo")]
		public string DocLogo;

		/// <summary>
		/// The author on every page.
		/// </summary>
		[Switch("author")]
		public string Author;

		/// <summary>
		/// The copyright on every page.
		/// </summary>
		[Switch("copyright")]
		public string Copyright;

		/// <summary>
		/// The date format of the "created" field on every page.
		/// </summary>
		[Switch("created")]
		public string Created;

		/// <summary>
		/// The header on every page.
		/// </summary>
		[Switch("header")]
		public string Header;

		/// <summary>
		/// True to append the date and time to the output name.
		/// </summary>
		[Switch("timestamp")]
		public bool? Timestamp;

		/// <summary>
		/// Names the command-line switch a field holds.
		/// </summary>
		[AttributeUsage(AttributeTargets.Field)]
		public sealed class SwitchAttribute : Attribute
		{
			public SwitchAttribute(string name)
			{
				Name = name;
			}

			public string Name { get; private set; }
		}
	}
}
