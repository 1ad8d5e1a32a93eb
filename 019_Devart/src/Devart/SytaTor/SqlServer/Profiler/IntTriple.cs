/*
 * An immutable value type holding three integers, set only by the constructor and read through
 * First, Second and Third; auto layout lets the runtime order the fields.
 */
using System.Runtime.InteropServices;

namespace Devart.SytaTor.SqlServer.Profiler
{
	[StructLayout(LayoutKind.Auto)]
	internal struct IntTriple
	{
		private int first;
		private int second;
		private int third;

		public IntTriple(int first, int second, int third)
		{
			this.first = first;
			this.second = second;
			this.third = third;
		}

		public int First
		{
			get
			{
				return this.first;
			}
		}

		public int Second
		{
			get
			{
				return this.second;
			}
		}

		public int Third
		{
			get
			{
				return this.third;
			}
		}
	}
}
