/*
 * Rebuilds a target from a VCDIFF delta and an optional source. The caller sets a source (or
 * none), a target and a delta, then calls Apply. Apply reads the whole delta into memory, checks
 * the header and walks the delta window by window. Each window's header gives an optional segment
 * and the offsets of its data, instruction and address sections. DecodeWindow runs the
 * instructions through the static code table and per-window address caches.
 */
using System;
using System.IO;

namespace VCDiff
{
	/// <summary>
	/// Decoder of VCDIFF deltas (RFC 3284) with the default code table: applies a delta stream to
	/// an optional source and writes the target stream. Secondary compression and application
	/// code tables are not supported.
	/// </summary>
	public class VCDiff
	{
		private const byte VCD_DECOMPRESS = 0x01;
		private const byte VCD_CODETABLE = 0x02;
		private const byte VCD_SOURCE = 0x01;
		private const byte VCD_TARGET = 0x02;
		private const byte VCD_ADLER32 = 0x04;

		private const byte NOOP = 0;
		private const byte ADD = 1;
		private const byte RUN = 2;
		private const byte COPY = 3;

		private const int S_NEAR = 4;
		private const int S_SAME = 3;

		/// <summary>
		/// Six parallel tables indexed by an instruction byte give the type, size and mode of the
		/// first and second instruction that byte encodes; a type of 0 (NOOP) means no instruction.
		/// </summary>
		private static readonly byte[] _type1 = new byte[256];
		private static readonly byte[] _size1 = new byte[256];
		private static readonly byte[] _mode1 = new byte[256];
		private static readonly byte[] _type2 = new byte[256];
		private static readonly byte[] _size2 = new byte[256];
		private static readonly byte[] _mode2 = new byte[256];

		private byte[] _source = new byte[0];
		private Stream _target;
		private Stream _delta;

		/// <summary>
		/// Indexes are filled in order. 0 is RUN with an explicit size, 1–18 are ADD sizes 0–17,
		/// and 19–162 are COPY modes 0–8, each with size 0 and then sizes 4–18. 163–246 pair an ADD
		/// with a COPY, and 247–255 pair a COPY of 4 with an ADD of 1, so i ends at 256.
		/// </summary>
		static VCDiff()
		{
			// The default code table of RFC 3284, section 5.6.
			int i = 0;
			_type1[i] = RUN; _size1[i] = 0; i++;
			for (int size = 0; size <= 17; size++, i++)
			{
				_type1[i] = ADD; _size1[i] = (byte)size;
			}
			for (int mode = 0; mode <= 8; mode++)
			{
				_type1[i] = COPY; _size1[i] = 0; _mode1[i] = (byte)mode; i++;
				for (int size = 4; size <= 18; size++, i++)
				{
					_type1[i] = COPY; _size1[i] = (byte)size; _mode1[i] = (byte)mode;
				}
			}
			for (int mode = 0; mode <= 5; mode++)
			{
				for (int addSize = 1; addSize <= 4; addSize++)
				{
					for (int copySize = 4; copySize <= 6; copySize++, i++)
					{
						_type1[i] = ADD; _size1[i] = (byte)addSize;
						_type2[i] = COPY; _size2[i] = (byte)copySize; _mode2[i] = (byte)mode;
					}
				}
			}
			for (int mode = 6; mode <= 8; mode++)
			{
				for (int addSize = 1; addSize <= 4; addSize++, i++)
				{
					_type1[i] = ADD; _size1[i] = (byte)addSize;
					_type2[i] = COPY; _size2[i] = 4; _mode2[i] = (byte)mode;
				}
			}
			for (int mode = 0; mode <= 8; mode++, i++)
			{
				_type1[i] = COPY; _size1[i] = 4; _mode1[i] = (byte)mode;
				_type2[i] = ADD; _size2[i] = 1;
			}
		}

		public VCDiff()
		{
		}

		/// <summary>
		/// No source: the delta builds the target from its own data.
		/// </summary>
		public void SetSource()
		{
			_source = new byte[0];
		}

		/// <summary>
		/// The source the delta's copies refer to.
		/// </summary>
		public void SetSource(Stream source)
		{
			// Reads from the stream's current position to its end and keeps the bytes as an array,
			// because COPY instructions index into it freely.
			MemoryStream ms = new MemoryStream();
			source.CopyTo(ms);
			_source = ms.ToArray();
		}

		public void SetTarget(Stream target)
		{
			_target = target;
		}

		public void SetDelta(Stream delta)
		{
			_delta = delta;
		}

		/// <summary>
		/// Decodes the whole delta stream and writes the target.
		/// </summary>
		public void Apply()
		{
			if (_target == null || _delta == null)
			{
				throw new InvalidOperationException("VCDiff: target and delta must be set before Apply.");
			}
			byte[] delta = ReadAll(_delta);
			int pos = 0;
			if (delta.Length < 5 || delta[0] != 0xD6 || delta[1] != 0xC3 || delta[2] != 0xC4 || delta[3] != 0x00)
			{
				throw new InvalidDataException("VCDiff: not a VCDIFF stream.");
			}
			byte hdrIndicator = delta[4];
			pos = 5;
			if ((hdrIndicator & (VCD_DECOMPRESS | VCD_CODETABLE)) != 0)
			{
				throw new NotSupportedException("VCDiff: secondary compression and application code tables are not supported.");
			}

			MemoryStream targetSoFar = new MemoryStream();
			while (pos < delta.Length)
			{
				byte winIndicator = delta[pos++];
				byte[] segment = new byte[0];
				// With either bit set, the window takes a segment. The source bit wins when both
				// are set; otherwise the segment comes from all target bytes decoded so far.
				if ((winIndicator & (VCD_SOURCE | VCD_TARGET)) != 0)
				{
					int segLength = ReadInt(delta, ref pos);
					int segPosition = ReadInt(delta, ref pos);
					byte[] from = ((winIndicator & VCD_SOURCE) != 0) ? _source : targetSoFar.ToArray();
					if (segPosition + segLength > from.Length)
					{
						throw new InvalidDataException("VCDiff: source segment out of range.");
					}
					segment = new byte[segLength];
					Buffer.BlockCopy(from, segPosition, segment, 0, segLength);
				}
				// The declared encoding length only advances pos; the three section lengths below
				// locate the window's end.
				ReadInt(delta, ref pos); // length of the delta encoding
				int targetLength = ReadInt(delta, ref pos);
				byte deltaIndicator = delta[pos++];
				if (deltaIndicator != 0)
				{
					throw new NotSupportedException("VCDiff: compressed delta sections are not supported.");
				}
				int dataLength = ReadInt(delta, ref pos);
				int instLength = ReadInt(delta, ref pos);
				int addrLength = ReadInt(delta, ref pos);
				if ((winIndicator & VCD_ADLER32) != 0)
				{
					pos += 4;
				}
				// The sections follow each other. With data 3, instructions 2 and addresses 1 at
				// pos 40, data is 40–42, instructions 43–44, the address is at 45, and the next
				// window starts at 46.
				int dataPos = pos;
				int instPos = dataPos + dataLength;
				int addrPos = instPos + instLength;
				int instEnd = addrPos;
				pos = addrPos + addrLength;

				byte[] window = DecodeWindow(delta, segment, targetLength, dataPos, instPos, instEnd, addrPos);
				// Each window goes to targetSoFar for later VCD_TARGET segments and straight to
				// the caller's target, so windows written before an exception stay written.
				targetSoFar.Write(window, 0, window.Length);
				_target.Write(window, 0, window.Length);
			}
			_target.Flush();
		}

		private static byte[] DecodeWindow(byte[] delta, byte[] segment, int targetLength, int dataPos, int instPos, int instEnd, int addrPos)
		{
			byte[] output = new byte[targetLength];
			int outPos = 0;
			// The near and same address caches start empty in every window.
			int[] near = new int[S_NEAR];
			int nextSlot = 0;
			int[] same = new int[S_SAME * 256];

			while (instPos < instEnd)
			{
				int index = delta[instPos++];
				for (int half = 0; half < 2; half++)
				{
					byte type = (half == 0) ? _type1[index] : _type2[index];
					int size = (half == 0) ? _size1[index] : _size2[index];
					byte mode = (half == 0) ? _mode1[index] : _mode2[index];
					if (type == NOOP)
					{
						continue;
					}
					if (size == 0)
					{
						// A table size of 0 means the real size is the next number in the
						// instruction section.
						size = ReadInt(delta, ref instPos);
					}
					if (outPos + size > targetLength)
					{
						throw new InvalidDataException("VCDiff: instruction runs past the target window.");
					}
					switch (type)
					{
						case ADD:
							Buffer.BlockCopy(delta, dataPos, output, outPos, size);
							dataPos += size;
							outPos += size;
							break;
						case RUN:
							byte b = delta[dataPos++];
							for (int k = 0; k < size; k++)
							{
								output[outPos++] = b;
							}
							break;
						case COPY:
							// Addresses span the segment followed by this window's output, so here
							// is the write position in that joint space.
							int here = segment.Length + outPos;
							int addr;
							// Mode 0 is absolute, 1 counts back from here, 2–5 add to a near-cache
							// slot, and 6–8 pick a same-cache entry by one address byte.
							if (mode == 0)
							{
								addr = ReadInt(delta, ref addrPos);
							}
							else if (mode == 1)
							{
								addr = here - ReadInt(delta, ref addrPos);
							}
							else if (mode < 2 + S_NEAR)
							{
								addr = near[mode - 2] + ReadInt(delta, ref addrPos);
							}
							else
							{
								addr = same[(mode - (2 + S_NEAR)) * 256 + delta[addrPos++]];
							}
							// Every decoded address updates both caches: near round-robin over
							// four slots, and same at addr modulo 768.
							near[nextSlot] = addr;
							nextSlot = (nextSlot + 1) % S_NEAR;
							same[addr % (S_SAME * 256)] = addr;
							for (int k = 0; k < size; k++, addr++)
							{
								// Addresses past the segment read output already written, so a
								// copy may overlap itself. With an empty segment, "ab" at outPos 2
								// and a COPY of 4 from addr 0 give "ababab".
								output[outPos++] = (addr < segment.Length) ? segment[addr] : output[addr - segment.Length];
							}
							break;
					}
				}
			}
			if (outPos != targetLength)
			{
				throw new InvalidDataException("VCDiff: target window is shorter than announced.");
			}
			return output;
		}

		private static int ReadInt(byte[] buf, ref int pos)
		{
			long value = 0;
			while (true)
			{
				if (pos >= buf.Length)
				{
					throw new EndOfStreamException("VCDiff: delta ends inside a number.");
				}
				byte b = buf[pos++];
				// The number is big-endian base 128 with the high bit as continuation: bytes 0x81
				// 0x00 give (1 << 7) | 0 = 128.
				value = (value << 7) | (uint)(b & 0x7F);
				if (value > int.MaxValue)
				{
					throw new InvalidDataException("VCDiff: number too large.");
				}
				if ((b & 0x80) == 0)
				{
					return (int)value;
				}
			}
		}

		private static byte[] ReadAll(Stream s)
		{
			MemoryStream ms = new MemoryStream();
			s.CopyTo(ms);
			return ms.ToArray();
		}
	}
}
