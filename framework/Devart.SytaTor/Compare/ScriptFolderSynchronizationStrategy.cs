using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Synchronizes a scripts folder: the script of each pair's source object is written to its
	/// file; the file of an object the source does not have is deleted. Returns the written and
	/// deleted files relative to the folder ("+ path", "- path").
	/// </summary>
	public class ScriptFolderSynchronizationStrategy : ISchemaSynchronizationStrategy
	{
		public IList<string> Synchronize(IList<ISchemaComparisonObject> objects, IMetadataProvider targetProvider, IOptionGroup options, CancellationToken cancellationToken)
		{
			ScriptsFolderMetadataProvider folder = targetProvider as ScriptsFolderMetadataProvider;
			if (folder == null)
			{
				throw new InvalidOperationException("Only a scripts folder can be synchronized with scripts.");
			}
			List<string> done = new List<string>();
			foreach (ISchemaComparisonObject pair in objects)
			{
				cancellationToken.ThrowIfCancellationRequested();
				string relative = ScriptsFolderMetadataProvider.GetRelativePath(pair.ObjectType, pair.SchemaName, pair.Name);
				string path = Path.Combine(folder.FolderPath, relative);
				if (pair.SourceScript == null)
				{
					if (File.Exists(path))
					{
						File.Delete(path);
					}
					done.Add("- " + relative);
				}
				else
				{
					Directory.CreateDirectory(Path.GetDirectoryName(path));
					File.WriteAllText(path, pair.SourceScript.Trim() + Environment.NewLine + "GO" + Environment.NewLine, new UTF8Encoding(false));
					done.Add("+ " + relative);
				}
			}
			return done;
		}
	}
}
