using System;
using System.IO;
namespace VaultLib
{
	public class FileCRC32
	{
		protected uint[] _crc32Table;
		const uint _beginValue = 0xffffffff;

		///////////////////////////////////////////////////////////////////////////////
		/// Constructor for FileCRC32 class that initializes the CRC tables used in 
		/// the CRC algorithm.
		/// 
		/// @param none
		/// @return none
		public FileCRC32() 
		{
			// ANSI CRC-32 code represented as a 33-bit polynomial.
			// Since the variables I use will be unsigned 32-bit numbers
			// I will ignore the left most bit (32nd).
			uint ulPolynomial = 0x04c11db7;

			// One entry per byte value, so any byte indexes the table directly.
			_crc32Table = new uint[256];
			for (int i= 0; i < 256; i++) 
			{
				// Builds the table MSB-first and then reflects it, giving the reflected table that
				// the LSB-first update loops in GetCRC need.
				_crc32Table[i] = SwapBits((uint)i, 8) << 24;

				for (int j = 0; j < 8; j++)
					_crc32Table[i] = (_crc32Table[i] << 1)^
						(((_crc32Table[i] & (1L << 31)) != 0) ? ulPolynomial : 0);

				_crc32Table[i] = SwapBits(_crc32Table[i],32);
			}
		}

		///////////////////////////////////////////////////////////////////////////////
		/// Swaps the bits in a number.
		/// Start with the least significant bit, swap the first(least significant) bit
		/// with the 32nd(most significant) bit, then swap the second bit with the
		/// 31st bit, etc..  It will stop when it reaches the middle, whether that be
		/// 32,31 or 16,17.
		/// 
		/// @param number - number to swap.
		/// @param bits - bits in the number.
		/// @return none
		protected uint SwapBits(uint number, byte bits) 
		{
			uint ulReflection = 0;
			byte bitNum;

			// Reflects only the low bits; for example SwapBits(1, 8) is 0x80 and SwapBits(0x80, 8)
			// is 1.
			for (bitNum=1;bitNum<bits+1 ;bitNum++) 
			{
				if ((number & 0x01) != 0) 
				{
					ulReflection |= (uint)(1 << (bits-bitNum));
				}
				number = (number >> 1);
			}
			return ulReflection;
		}

		///////////////////////////////////////////////////////////////////////////////
		/// Does the actual calculation of the CRC for a given ordered list of bytes.
		/// 
		/// @param buf - byte[] to calculate the CRC from.
		/// @return uint - the CRC of the given bytes.
		public uint GetCRC(byte[] buf) 
		{
			byte nTableIndex;
			// Starting at all ones and inverting at the end makes leading zero bytes change the
			// result; an empty buffer gives 0.
			uint CRC = _beginValue;

			for (int i = 0; i < buf.Length; i++) 
			{
				nTableIndex = (byte) (CRC ^ buf[i]);
				CRC = (uint)((CRC >> 8) ^ _crc32Table[nTableIndex]);
			}
			return (CRC ^ _beginValue);
		}

		///////////////////////////////////////////////////////////////////////////////
		/// Reads and gets the CRC from a file.
		/// 
		/// @param fStream - FileStream of the file to read.
		/// @return a uint consisting of the CRC for the given file.
		public uint GetCRCAndFileLength(FileStream fStream, out long nFileSize) 
		{
			int    nIndex,nReadCnt;
			nFileSize = 0;
			uint CRC = _beginValue;
			byte[] buf = new byte[16384];

			// Always restarts at the beginning, whatever the stream's current position, and leaves
			// the stream positioned at its end.
			fStream.Seek( 0, SeekOrigin.Begin);

			do
			{
				try
				{
					nReadCnt = fStream.Read( buf,0,16384);
					// The size is the count of bytes actually read, which need not match the
					// file's reported length.
					nFileSize += nReadCnt;
				}
				catch(Exception)
				{
					throw;
				}

				// Same per-byte update as GetCRC(byte[]), so results match for identical content.
				for (nIndex = 0; nIndex < nReadCnt; nIndex++) 
				{
					CRC = (uint)((CRC >> 8) ^ _crc32Table[(byte)(CRC ^ buf[nIndex])]);
				}

			}while(nReadCnt > 0);

			return (CRC ^ _beginValue);
		}

		///////////////////////////////////////////////////////////////////////////////
		/// Reads and gets the CRC from a file.
		/// 
		/// @param fStream - FileStream of the file to read.
		/// @return a uint consisting of the CRC for the given file.
		public uint GetCRC(FileStream fStream) 
		{
			long nFileSize = 0;
			return GetCRCAndFileLength( fStream, out nFileSize);
		}

		///////////////////////////////////////////////////////////////////////////////
		/// Reads and gets the CRC from a file.  It will also get the length of the 
		/// file at the same time.
		/// 
		/// @param strAbsolutePath - A string containing the absolute path of the file.
		/// @param nFileSize - Out parameter of the filesize.
		/// @return uint - The CRC for the file.
		public uint GetCRCAndFileLength(string strAbsolutePath, out long nFileSize) 
		{
			FileStream fStream=null;

			try
			{
				// Opened with FileShare.Read so other readers are allowed but writers are not.
				fStream = new FileStream(strAbsolutePath, FileMode.Open,FileAccess.Read,
					FileShare.Read, 16384);
			}
			catch (Exception)
			{
				throw;
			}

			// If hashing throws, the stream is not closed here.
			uint CRC = GetCRCAndFileLength(fStream, out nFileSize);

            if (fStream != null)
            {
                fStream.Close();
            }

			return CRC;
		}

		///////////////////////////////////////////////////////////////////////////////
		/// Reads and gets the CRC from a file.
		/// 
		/// @param strAbsolutePath - A string containing the absolute path of the file.
		/// @return uint - The CRC for the file.
		public uint GetCRC(string strAbsolutePath) 
		{
			long nFileSize = 0;
			return GetCRCAndFileLength( strAbsolutePath, out nFileSize);
		}
	}
}
