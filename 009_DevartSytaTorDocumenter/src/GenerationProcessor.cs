/*
 * Drives documentation generation. The DocumentControl overload blocks document saving, validates
 * each database chosen for documentation, runs the ModelDescriber, and then calls the DocModel
 * overload. That overload picks a generator from the file format, runs its generate step as a
 * separate task, and then creates the main page, checking for cancellation between the steps.
 * Cancellation surfaces as OperationCanceledException, which the outer overload reports through
 * the progress object before rethrowing it.
 */
using System; 
using System.Collections.Generic; 
using System.Linq;
using System.Threading.Tasks;

using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Generators;
using Devart.SytaTor.Documenter.Model;
using Devart.SytaTor.Repository;
using Devart.Shell;
using static Devart.SytaTor.Documenter.Utils.Utils;
using Devart.SytaTor.Documenter.Utils;

using MessageException = Devart.Shell.MessageException;

namespace Devart.SytaTor.Documenter
{
    /// <summary>
    /// Takes care of interaction with the library to generate documentation.
    /// </summary>
    internal class GenerationProcessor
    {
        /// <summary>
        /// Passed to every generator and used to resolve DocModelUtils.
        /// </summary>
        IIocContainer container;
        /// <summary>
        /// Initializes a new instance of the <see cref="GenerationProcessor"/> class.
        /// </summary>
        /// <param name="container">The container.</param>
        public GenerationProcessor(IIocContainer container)
        {
            this.container = container;
        }

        /// <summary>
        /// Processes the specified document model.
        /// </summary>
        /// <param name="docModel">The document model.</param>
        /// <param name="generationOptions">The generation options.</param>
        /// <param name="progress">The progress.</param>
		public async Task Process(DocModel docModel, GenerationOptions generationOptions, IProgress progress)
        {
            // The generator is created before the first cancellation check, so an unsupported
            // format throws ArgumentException even if the run was already canceled.
            IGenerattor generator = CreateGenerator(generationOptions);
            progress.CancellationToken.ThrowIfCancellationRequested();

            // Awaited so that CreateMainPage only runs after file generation has finished, and
            // only if the run was not canceled in the meantime.
            await GenerateFiles(generator, docModel, progress);

            progress.CancellationToken.ThrowIfCancellationRequested();
            generator.CreateMainPage(progress);
        }

		/// <summary>
		/// Processes the specified document.
		/// </summary>
		/// <param name="document">Documentation document.</param>
		/// <param name="describer">Describer.</param>
		/// <param name="progress">Counter.</param>
		/// <exception cref="MessageException"></exception>
		/// <exception cref="OperationCanceledException"></exception>
		public async Task Process(DocumentControl document, ModelDescriber describer, IProgress progress)
        {
            // Saving stays blocked for the whole run, including describing and generation; the
            // using block releases it even when an exception is thrown.
            using (document.BlockDocumentSaving())
            {
                try
                {
                    IEnumerable<IDocModel> databases = DocModelUtils.GetDatabasesForDocumentation(document.Model);
                    DocModelUtils utils = container.Resolve<DocModelUtils>();

                    foreach (IDocModel database in databases)
                    {
                        // The first invalid database stops the run with its error message as a
                        // MessageException, before any describing starts.
                        if (!utils.IsValidDocModel(database, out string errorMessage))
                        {
                            throw new MessageException(errorMessage);
                        }
                    }

                    await describer.Describe(databases.ToArray(), document.Describer, progress);
                    progress.CancellationToken.ThrowIfCancellationRequested();
                    await Process(document.Model, document.Properties.GetGenerationOptions(), progress);
                }
                catch (OperationCanceledException ex)
                {
                    // Only cancellation is reported to the progress object here. The bare throw
                    // keeps the original stack, and other exceptions, including MessageException,
                    // pass through without being reported.
                    progress.SetMessage(ex);
                    throw;
                }
            }
        }


        /// <summary>
        /// Maps Html, Pdf and Markdown to their generators; any other FileFormat throws
        /// ArgumentException with the parameter name "format".
        /// </summary>
        private IGenerattor CreateGenerator(GenerationOptions generationOptions)
        {
            switch (generationOptions.FileFormat)
            {
                case FileFormat.Html:
                    return new HtmlGenerator(container, generationOptions);
                case FileFormat.Pdf:
                    return new PdfGenerator(container, generationOptions);
                case FileFormat.Markdown:
                    return new MarkdownGenerator(container, generationOptions);

                default:
                    throw new ArgumentException("Not supported", "format");
            }
        }

        /// <summary>
        /// Runs generator.generate as a separate task so the awaiting caller is not blocked; an
        /// exception from generate surfaces when the returned task is awaited.
        /// </summary>
        private Task GenerateFiles(IGenerattor generator, IDocModel model,  IProgress progress)
        {
            return Task.Factory.StartNew(() =>
                    generator.generate(model, progress));
        }

    }
}
