using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.Documenter.Utils;

namespace Devart.SytaTor.Documenter.Html
{
	/// <summary>
	/// Page names, the walk over the documented models and progress of an HTML run.
	/// </summary>
	internal static class HtmlPageHelper
	{
		/// <summary>
		/// The documentation folder made full (relative to the current directory).
		/// </summary>
		public static string CorrectDocPath(string path)
		{
			if (string.IsNullOrWhiteSpace(path))
				return path;
			return Path.GetFullPath(path.Trim()).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
		}

		/// <summary>
		/// Prepares the run over the included servers: counts the pages to write, so the progress
		/// can show a percentage. Pages of models with the same name are kept apart by the page
		/// names themselves (PageNameManager).
		/// </summary>
		public static void ResolveUidOverlapping(DocModelCollection servers, GenerationModel generationModel, IProgress progress)
		{
			Utils.Utils.DocModelRecursiveProcessing(servers.Cast<IDocModel>(), generationModel, progress);
			// The server list page and the tree view are pages as well.
			progress.MaxValue++;
		}

		/// <summary>
		/// Runs the processor over every included model below the server.
		/// </summary>
		public static void ProcessServerChildNodes(DocModel server, GenerationModel generationModel, IProgress progress, Utils.Utils.ProcessDocumentationModel processor)
		{
			Utils.Utils.DocModelRecursiveProcessing(server, generationModel, progress, processor);
		}

		public static string GetPageName(DocModel model)
		{
			return Utils.Utils.GetHTMLFileName(model);
		}

		public static void ReportProgress(DocModel model, IProgress progress)
		{
			Utils.Utils.DocModelProcessing(model, progress);
		}

		public static void OpenBrowserWindow(string path, IProgress progress)
		{
			Utils.Utils.OpenFileByApplication(path, progress);
		}
	}
}
