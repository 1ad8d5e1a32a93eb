/*
 * Chooses how a synchronization result file opens. Database synchronization opens the file in
 * place, while schema synchronization loads its text as an unsaved SQL document and deletes its
 * temporary folder. Other types throw.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.Compare;
using Devart.Shell;

namespace Commands
{
	internal class SynchronizationFileOpenFactory : ISynchronizationFileOpenFactory
	{
		public ISynchronizationFileOpenStrategy CreateFileOpenStrategy(SynchronizeType type)
		{
			ISynchronizationFileOpenStrategy strategy;
			switch (type)
			{
				case SynchronizeType.Database:
					strategy = new FileOpenStrategy();
					break;

				case SynchronizeType.Schema:
					strategy = new TempFileOpenStrategy();
					break;

				default:
					throw new NotSupportedException(string.Format("Not supported strategy type for {0}", type));
			}

			return strategy;
		}
	}
}
