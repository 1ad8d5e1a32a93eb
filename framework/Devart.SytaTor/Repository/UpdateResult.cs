/*
 * Describes the result of reading one model again. Created and Deleted are always empty, and
 * Updated holds only the model, or nothing when the model is null. Each get returns a new array.
 */
namespace Devart.SytaTor.Repository
{
	public class UpdateResult : IUpdateResult
	{
		public UpdateResult(IDbObjectModel model)
		{
			Model = model;
		}

		public IDbObjectModel Model { get; private set; }

		public System.Collections.Generic.IEnumerable<IDbObjectModel> Created
		{
			get { return new IDbObjectModel[0]; }
		}

		/// <summary>
		/// The model read again.
		/// </summary>
		public System.Collections.Generic.IEnumerable<IDbObjectModel> Updated
		{
			get { return Model != null ? new[] { Model } : new IDbObjectModel[0]; }
		}

		public System.Collections.Generic.IEnumerable<IDbObjectModel> Deleted
		{
			get { return new IDbObjectModel[0]; }
		}
	}
}
