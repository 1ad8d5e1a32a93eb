namespace Devart.Diagram
{
	/// <summary>
	/// A link between two elements; the data flows from the out element into the in element.
	/// </summary>
	public class LinkModel : Model
	{
		public LinkModel(LinkableModelBase inModel, Port inPort, LinkableModelBase outModel, Port outPort)
		{
			InModel = inModel;
			InPort = inPort;
			OutModel = outModel;
			OutPort = outPort;
		}

		public LinkableModelBase InModel { get; private set; }

		public Port InPort { get; private set; }

		public LinkableModelBase OutModel { get; private set; }

		public Port OutPort { get; private set; }

		internal void Attach()
		{
			InModel?.AddLink(this, true);
			OutModel?.AddLink(this, false);
		}

		internal void Detach()
		{
			InModel?.RemoveLink(this);
			OutModel?.RemoveLink(this);
		}
	}
}
