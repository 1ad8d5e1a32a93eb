/*
 * Shared helpers for the generators: progress counting over a documentation model tree, opening an
 * output file with its associated application, and turning model names and paths into file names
 * and full paths. The recursive walker visits each included DocModelCollection under a model and
 * each included item in it, calling a caller-supplied delegate on each. The counting overload runs
 * that walker with a delegate that only increments MaxValue, which sets the progress total before
 * generation. File names are built from the chain of owners up to the Root model, with invalid
 * characters replaced by underscores.
 */
using System.Collections.Generic;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.IO;

using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.Repository;
using Devart.Shell;

using static Devart.SytaTor.Documenter.Utils.Utils;

namespace Devart.SytaTor.Documenter.Utils
{
    internal static class Utils
    {
        public static void DocModelProcessing(DocModel docModel, IProgress progress)
        {
            // Advances the progress by one step and shows DocumenterSR.GenerationProgress
            // formatted with the model's DisplayName.
            progress.CurrentValue++;
            progress.SetMessage(String.Format(DocumenterSR.GenerationProgress, docModel.DisplayName));
        }

        /// <summary>
        /// Holds the platform's invalid file-name characters plus '#' and space;
        /// ConvertToValidFileName turns each of them into '_'.
        /// </summary>
        private static IEnumerable<char> invalidFileChars = new List<char>(Path.GetInvalidFileNameChars()) { '#', ' ' };

        public static void DocModelRecursiveProcessing(IEnumerable<IDocModel> docModels, GenerationModel generationModel
            , IProgress progress)
        {
            // Resets progress and counts steps. There is one step for the generation model if it
            // is Included, one for each included top-level model, and one for each collection with
            // objects and each included item found by the walk. For example, an included
            // generation model with one included database holding one collection of two included
            // tables gives 1 + 1 + 1 + 2 = 5.
            progress.CurrentValue = 0;
            progress.StartValue = 0;
            progress.MaxValue = 0;
            if (generationModel.Included)
                ++progress.MaxValue;
            // Cast<DocModel> throws InvalidCastException if any element is not a DocModel.
            foreach (DocModel obj in docModels.Cast<DocModel>())
            {
                if (!obj.Included)
                    continue;

                ++progress.MaxValue;
                DocModelRecursiveProcessing(obj, generationModel, progress, CountСanncelationRequest);
            }
        }

        public delegate void ProcessDocumentationModel(DocModel docModel, GenerationModel generationModel, IProgress progress);

        /// <summary>
        /// The counting callback; it ignores its arguments and only raises MaxValue.
        /// </summary>
        private static void CountСanncelationRequest(DocModel docModel, GenerationModel generationModel, IProgress progress)
        {
            progress.MaxValue++;
        }

        public static void OpenFileByApplication(string path, IProgress progress)
        {

            // The path is started through Process with only StartInfo.FileName set. A
            // Win32Exception is reported to the progress object instead of being thrown, and
            // FinishProgress runs in every case.
            using (Process process = new Process())
            {
                progress.StartProgress(String.Format(DocumenterSR.OpeningFile, path));
                process.StartInfo.FileName = path;
                try
                {
                    process.Start();
                    
                }
                catch (Win32Exception ex)
                {
                    progress.SetMessage(ex);
                }
                finally
                {
                    progress.FinishProgress();
                }
            }
        }

        public static void DocModelRecursiveProcessing(DocModel model, GenerationModel generationModel
            , IProgress progress, ProcessDocumentationModel processor)
        {
            // Only members whose Value is an included DocModelCollection are visited. Cancellation
            // is checked before each member and each item, and throws OperationCanceledException.
            foreach (IProperty property in model.Members)
            {
                progress.CancellationToken.ThrowIfCancellationRequested();
                DocModelCollection collection = property.Value as DocModelCollection;

                if (collection == null || !collection.Included)
                    continue;

                // The collection itself goes to the processor before its items, but only when
                // HasObjects() is true.
                if (collection.HasObjects())
                {
                    processor(collection, generationModel, progress);
                }

                // A collection with no objects is descended into directly, so collections nested
                // under it are still reached.
                if (collection.ObjectsCount == 0)
                {
                    DocModelRecursiveProcessing(collection, generationModel, progress, processor);
                    continue;
                }

                foreach (DocModel item in collection.Cast<DocModel>())
                {
                    progress.CancellationToken.ThrowIfCancellationRequested();
                    if (!item.Included)
                        continue;

                    // The processor sees an item before anything below it, so the walk is
                    // pre-order.
                    processor(item, generationModel, progress);
                    DocModelRecursiveProcessing(item, generationModel, progress, processor);
                }
            }
        }

        public static string ConvertToValidFileName(string str)
        {
            // Characters are replaced one for one, so the length does not change; for example, "my
            // table#1" becomes "my_table_1".
            StringBuilder buffer = new StringBuilder(str.Length);
            string query = str;
            foreach (char ch in query)
            {
                if (invalidFileChars.Contains(ch))
                {
                    buffer.Append("_");
                    continue;
                }
                buffer.Append(ch);
            }

            return buffer.ToString();
        }

        public static string ConvertToFullPath(string path)
        {
            // Returns the current directory for null input. A path starting with an uppercase
            // drive letter, a colon and a slash of either kind is returned unchanged. Any other
            // path has its slashes turned into backslashes and its leading backslashes removed,
            // then is combined with the current directory; for example, "/docs/out" becomes
            // "docs\out" under the current directory.
            if (path == null)
            {
                return Directory.GetCurrentDirectory();
            }
            else if (path.Length > 2 && (path[0] >= 'A' && path[0] <= 'Z') && (path[1] == ':'))
            {
                if (path[2] == '\\' || path[2] == '/')
                    return path;
            }
            int i = 0;
            string normolized = path.Replace('/', '\\');
            // All returns true on an empty string, so "" also gives the current directory.
            if (normolized.All(ch => ch == '\\'))
            {
                return Directory.GetCurrentDirectory();
            }
            foreach (char c in normolized)
            {
                if (c != '\\')
                    break;
                ++i;
            }
            if (i != 0)
            {
                normolized = normolized.Remove(0, i);
            }
            return Path.Combine(Directory.GetCurrentDirectory(), normolized);
        }

        /// <summary>
        /// Gets the name of the HTML file.
        /// </summary>
        public static string GetHTMLFileName(DocModel docModel)
        {
            // HTML paths use Path.DirectorySeparatorChar, while Markdown paths use
            // Path.AltDirectorySeparatorChar.
            return GetFileName(docModel, Path.DirectorySeparatorChar, ".html");
        }

        /// <summary>
        /// Gets the name of the Markdown file.
        /// </summary>
        public static string GetMarkdownFileName(DocModel docModel)
        {
            return GetFileName(docModel, Path.AltDirectorySeparatorChar, ".md");
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <param name="docModel">The documentation model.</param>
        /// <param name="delimiter">The delimiter.</param>
        /// <param name="extension">The extension.</param>
        /// <returns></returns>
        private static string GetFileName(DocModel docModel, char delimiter, string extension)
        {
            // Builds the owner folders below Root, adds the model's own folder if it is a
            // collection or has collection members, then adds the name and extension. A table
            // "Orders" in collection "Tables" of database "Sales" gives Sales\Tables\Orders.html,
            // and "Sales" itself gives Sales\Sales.html.
            StringBuilder builder = new StringBuilder(20);

            if (docModel is DocModelCollection || docModel.Members.Any(m => m.Value is DocModelCollection))
                builder.Append(ConvertToValidFileName(docModel.Name)).Append(delimiter);

            // Each owner's name is inserted at the front, so the outermost owner below Root ends
            // up first in the path.
            for (IDocModel item = docModel.Owner; item.ObjectType != "Root"; item = item.Owner)
                builder.Insert(0, delimiter).Insert(0, ConvertToValidFileName(item.Name));

            return builder.Append(ConvertToValidFileName(docModel.Name)).Append(extension).ToString();
        }
    }
}
