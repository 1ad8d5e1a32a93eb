using Devart.Shell.Common;

namespace Devart.SytaTor
{
	/// <summary>
	/// The owners (database, schema) that a name without them resolves in.
	/// </summary>
	public interface IDefaultNameMap
	{
		void SetCurrentOwner(BitSet ownerType, string name);

		/// <summary>
		/// The current owner of the kind; null when none is set.
		/// </summary>
		string GetCurrentOwner(BitSet ownerType);
	}
}
