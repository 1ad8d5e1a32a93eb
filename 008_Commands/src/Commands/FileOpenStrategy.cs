using Devart.SytaTor;
using Devart.Shell;

namespace Commands
{
	internal class FileOpenStrategy : ISynchronizationFileOpenStrategy
	{
		public IDocument Open(string filepath, string folder, IDataConnectionSupport connectionSupport, string fileName)
		{
			var documentActivator = ServiceManager.GetContainer(connectionSupport.Provider).Resolve<IOpenDocumentProvider>();
			// Opens the file at "filepath" directly and leaves it on disk; Result blocks until the
			// document opens.
			return documentActivator.OpenDocumentFromFileAsync(filepath, connectionSupport.DataConnectionModel, fileName).Result;
		}
	}
}
