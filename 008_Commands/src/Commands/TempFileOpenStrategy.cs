using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.SytaTor.Sql.Shell;
using Devart.SytaTor.UI.Shared;
using Devart.SytaTor.Utils;
using Devart.Shell;
using Devart.Shell.Interfaces;
using System.IO;

namespace Commands
{
    internal class TempFileOpenStrategy : ISynchronizationFileOpenStrategy
    {
        public IDocument Open(string filepath, string folder, IDataConnectionSupport connectionSupport, string fileName)
        {
            var documentActivator = ServiceManager.GetContainer(connectionSupport.Provider).Resolve<IOpenDocumentProvider>();
            // Here "folder" is the file that is read, and its text opens as an unsaved SQL
            // document. Result blocks until the document opens.
            var document = documentActivator.OpenSqlDocumentAsync(File.ReadAllText(folder), connectionSupport.DataConnectionModel, fileName).Result;
            // Deletes the whole parent directory of that file, not only the file, once its text is
            // loaded.
            Directory.Delete(Path.GetDirectoryName(folder), true);
            return document;
        }
    }
}
