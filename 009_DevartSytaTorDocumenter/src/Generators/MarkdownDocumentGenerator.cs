/*
 * Generates Markdown documents by reusing the base generator's construction and option handling,
 * then forcing the output format to Markdown.
 */
using Devart.SytaTor.Documenter;
using Devart.SytaTor.Documenter.Model;

namespace Devart.SytaTor.Documenter.Generators
{
    internal class MarkdownDocumentGenerator : DocumentGenerator
    {
        public MarkdownDocumentGenerator(string path, GenerationOptions options)
            : base(path, options)
        {
            //no code
        }
        public override void ApplyOptions()
        {
            base.ApplyOptions();
            // Set after the base call so that Markdown replaces any file format the base step or
            // caller may have set.
            options.FileFormat = FileFormat.Markdown;
        }
    }
}
