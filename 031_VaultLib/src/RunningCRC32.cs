using System;

namespace VaultLib
{
	/// <summary>
	/// CRC-32 computed piece by piece, as the bytes of a download arrive: Begin, Compute for each
	/// buffer, End. Gives the same value as FileCRC32.
	/// </summary>
	public class RunningCRC32 : FileCRC32
	{
		const uint _startValue = 0xffffffff;

		public RunningCRC32()
		{
		}

		/// <summary>
		/// Starts a new running CRC.
		/// </summary>
		public void Begin(ref uint crc)
		{
			crc = _startValue;
		}

		/// <summary>
		/// Adds count bytes of buf, from offset on, to the running CRC.
		/// </summary>
		public void Compute(byte[] buf, ulong offset, ulong count, ref uint crc)
		{
			ulong end = offset + count;
			for (ulong i = offset; i < end; i++)
			{
				byte nTableIndex = (byte)(crc ^ buf[i]);
				crc = (crc >> 8) ^ _crc32Table[nTableIndex];
			}
		}

		/// <summary>
		/// Ends the running CRC: crc then holds the final value.
		/// </summary>
		public void End(ref uint crc)
		{
			crc = crc ^ _startValue;
		}
	}
}
