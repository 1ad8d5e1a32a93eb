using System.Text;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The uid of a tree node: its owner chain from the root, each as Kind[Name], joined by '.',
	/// e.g. "Root[Project].Servers[Servers].Server[srv].Databases[Databases].Database[db]".
	/// </summary>
	internal static class UidHelper
	{
		public static string CreateUid(IDocModel model)
		{
			var uid = new StringBuilder();
			for (IDocModel item = model; item != null; item = item.Owner)
			{
				string part = string.Format("{0}[{1}]", item.ObjectType, item.Name);
				if (uid.Length > 0)
					uid.Insert(0, '.');
				uid.Insert(0, part);
			}
			return uid.ToString();
		}
	}
}
