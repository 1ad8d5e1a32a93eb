using System;

namespace Devart.Diagram
{
	/// <summary>
	/// The page the diagram is laid out and printed on.
	/// </summary>
	public class PageOptions : ICloneable
	{
		public bool Landscape { get; set; }

		public object Clone()
		{
			return MemberwiseClone();
		}
	}
}
