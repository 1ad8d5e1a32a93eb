using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Utils;
using Devart.Shell;
using System.IO;

namespace Commands
{
    internal class TempFileOpenStrategy : ISynchronizationFileOpenStrategy
    {
        public IDocument Open(string filepath, string folder, IDataConnectionSupport connectionSupport, string fileName)
        {
            var documentActivator = ServiceManager.GetContainer(connectionSupport.Provider).Resolve<IOpenDocumentProvider>();
            // The text of "filepath" opens as an unsaved SQL document. Result blocks until the
            // document opens.
            var document = documentActivator.OpenSqlDocumentAsync(File.ReadAllText(filepath), connectionSupport.DataConnectionModel, fileName).Result;
            // Deletes the temporary "folder" with everything in it once the text is loaded.
            Directory.Delete(folder, true);
            return document;
        }
    }
}
