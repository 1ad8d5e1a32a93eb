using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// An item of a profiling result: what it shows (Data) and its child items. A child added
	/// through the constructor gets this item as its Parent.
	/// </summary>
	[DebuggerDisplay("{ElementType}: {Name}")]
	public class ProfilerElement : IQueryProfilerElement
	{
		private readonly List<IQueryProfilerElement> elements;

		public ProfilerElement(ProfilerElementType elementType)
			: this(elementType, null, null)
		{
		}

		public ProfilerElement(ProfilerElementType elementType, object data)
			: this(elementType, data, null)
		{
		}

		public ProfilerElement(ProfilerElementType elementType, object data, IEnumerable<IQueryProfilerElement> elements)
		{
			ElementType = elementType;
			Data = data;
			if (elements != null)
			{
				this.elements = new List<IQueryProfilerElement>();
				foreach (IQueryProfilerElement element in elements)
				{
					this.elements.Add(element);
					ProfilerElement child = element as ProfilerElement;
					if (child != null)
					{
						child.Parent = this;
					}
				}
			}
		}

		public ProfilerElementType ElementType { get; }

		public object Data { get; }

		public string Name { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether what the item shows has warnings.
		/// </summary>
		public bool HasWarning { get; set; }

		/// <summary>
		/// The child items, or null for an item without children.
		/// </summary>
		public IList<IQueryProfilerElement> Elements => elements;

		public IQueryProfilerElement Parent { get; private set; }

		public IQueryProfilerElement FindElement(ProfilerElementType elementType)
		{
			if (elements == null)
			{
				return null;
			}
			return elements.Find(element => element.ElementType == elementType);
		}
	}
}
