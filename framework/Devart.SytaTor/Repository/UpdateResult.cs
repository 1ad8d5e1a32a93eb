namespace Devart.SytaTor.Repository
{
	public class UpdateResult : IUpdateResult
	{
		public UpdateResult(IDbObjectModel model)
		{
			Model = model;
		}

		public IDbObjectModel Model { get; private set; }
	}
}
