namespace Devart.Diagram
{
	/// <summary>
	/// Holds the producer that gets the diagram's mouse gestures.
	/// </summary>
	public class ProducerService
	{
		public Producer ActiveProducer { get; private set; }

		public void SetActiveProducer(Producer producer)
		{
			ActiveProducer = producer;
		}
	}
}
