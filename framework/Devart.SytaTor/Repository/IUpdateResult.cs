namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// The outcome of IObjectRepository.Update: the model read again.
	/// </summary>
	public interface IUpdateResult
	{
		IDbObjectModel Model { get; }

		/// <summary>
		/// The models the update found new.
		/// </summary>
		System.Collections.Generic.IEnumerable<IDbObjectModel> Created { get; }

		/// <summary>
		/// The models the update read again.
		/// </summary>
		System.Collections.Generic.IEnumerable<IDbObjectModel> Updated { get; }

		/// <summary>
		/// The models the update found gone.
		/// </summary>
		System.Collections.Generic.IEnumerable<IDbObjectModel> Deleted { get; }
	}
}
