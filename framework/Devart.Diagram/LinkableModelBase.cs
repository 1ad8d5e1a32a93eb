using System.Collections.Generic;

namespace Devart.Diagram
{
	/// <summary>
	/// A model element that links end on.
	/// </summary>
	public abstract class LinkableModelBase : Model
	{
		private readonly List<LinkModel> inLinks = new List<LinkModel>();
		private readonly List<LinkModel> outLinks = new List<LinkModel>();

		/// <summary>
		/// The links whose in side is this element (the data flowing into it), or null when none.
		/// </summary>
		public LinkModel[] InLinks
		{
			get { return inLinks.Count == 0 ? null : inLinks.ToArray(); }
		}

		/// <summary>
		/// The links whose out side is this element, or null when none.
		/// </summary>
		public LinkModel[] OutLinks
		{
			get { return outLinks.Count == 0 ? null : outLinks.ToArray(); }
		}

		internal void AddLink(LinkModel link, bool inSide)
		{
			(inSide ? inLinks : outLinks).Add(link);
		}

		internal void RemoveLink(LinkModel link)
		{
			inLinks.Remove(link);
			outLinks.Remove(link);
		}
	}
}
