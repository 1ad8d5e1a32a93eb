using System;
using System.Linq;

namespace Devart.Shell.Common
{
	/// <summary>
	/// An immutable set of bit positions of any size; object kinds that combine (a table or a view,
	/// a routine and its parameters) are written as the union of their bits.
	/// </summary>
	[Serializable]
	public sealed class BitSet : IEquatable<BitSet>
	{
		private readonly ulong[] words;

		private BitSet(ulong[] words)
		{
			int length = words.Length;
			while (length > 0 && words[length - 1] == 0)
			{
				length--;
			}
			this.words = length == words.Length ? words : words.Take(length).ToArray();
		}

		/// <summary>
		/// The set that holds the given bit positions only.
		/// </summary>
		public BitSet(params int[] bits)
			: this(ToWords(bits))
		{
		}

		/// <summary>
		/// True when the set has no bit.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return words.Length == 0;
			}
		}

		/// <summary>
		/// True when the two sets share a bit.
		/// </summary>
		public bool Intersects(BitSet other)
		{
			if (other == null)
			{
				return false;
			}
			int length = Math.Min(words.Length, other.words.Length);
			for (int i = 0; i < length; i++)
			{
				if ((words[i] & other.words[i]) != 0)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when the set holds every bit of the other set (and the other set has a bit).
		/// </summary>
		public bool Contains(BitSet other)
		{
			return !ReferenceEquals(other, null) && !other.IsEmpty && other.Except(this).IsEmpty;
		}

		/// <summary>
		/// The bits of this set that the other set does not hold.
		/// </summary>
		public BitSet Except(BitSet other)
		{
			if (other == null)
			{
				return this;
			}
			ulong[] result = (ulong[])words.Clone();
			for (int i = 0; i < Math.Min(result.Length, other.words.Length); i++)
			{
				result[i] &= ~other.words[i];
			}
			return new BitSet(result);
		}

		public static BitSet operator |(BitSet left, BitSet right)
		{
			if (left == null)
			{
				return right;
			}
			if (right == null)
			{
				return left;
			}
			ulong[] result = new ulong[Math.Max(left.words.Length, right.words.Length)];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = (i < left.words.Length ? left.words[i] : 0) | (i < right.words.Length ? right.words[i] : 0);
			}
			return new BitSet(result);
		}

		public static BitSet operator &(BitSet left, BitSet right)
		{
			if (left == null || right == null)
			{
				return new BitSet();
			}
			ulong[] result = new ulong[Math.Min(left.words.Length, right.words.Length)];
			for (int i = 0; i < result.Length; i++)
			{
				result[i] = left.words[i] & right.words[i];
			}
			return new BitSet(result);
		}

		public static bool operator ==(BitSet left, BitSet right)
		{
			if (ReferenceEquals(left, right))
			{
				return true;
			}
			if (ReferenceEquals(left, null) || ReferenceEquals(right, null))
			{
				return false;
			}
			return left.Equals(right);
		}

		public static bool operator !=(BitSet left, BitSet right)
		{
			return !(left == right);
		}

		public bool Equals(BitSet other)
		{
			return !ReferenceEquals(other, null) && words.SequenceEqual(other.words);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as BitSet);
		}

		public override int GetHashCode()
		{
			unchecked
			{
				int hash = 17;
				foreach (ulong word in words)
				{
					hash = hash * 31 + word.GetHashCode();
				}
				return hash;
			}
		}

		public override string ToString()
		{
			return string.Join(",", Enumerable.Range(0, words.Length * 64).Where(bit => (words[bit / 64] & (1UL << (bit % 64))) != 0));
		}

		private static ulong[] ToWords(int[] bits)
		{
			if (bits == null || bits.Length == 0)
			{
				return new ulong[0];
			}
			ulong[] result = new ulong[bits.Max() / 64 + 1];
			foreach (int bit in bits)
			{
				if (bit < 0)
				{
					throw new ArgumentOutOfRangeException(nameof(bits));
				}
				result[bit / 64] |= 1UL << (bit % 64);
			}
			return result;
		}
	}
}
