namespace Devart.SytaTor.Repository.Describe
{
	/// <summary>
	/// One thing a load-up reads: the kind of content and the id of the property that holds it.
	/// </summary>
	public class ModelLoadUpCriteria
	{
		public ModelContentType ContentType { get; set; }

		public byte Content { get; set; }
	}
}
