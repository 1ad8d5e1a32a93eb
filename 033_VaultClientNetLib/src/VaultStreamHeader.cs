using System;
using System.IO;
using System.Text;

namespace VaultClientNetLib
{
	/// <summary>
	/// Header of one part of a file download stream: part number, number of parts, size of the
	/// data that follows and the file's token. Written little-endian, the token as a
	/// length-prefixed UTF-8 string.
	/// </summary>
	public class VaultStreamHeader
	{
		private int _partNumber;
		private int _totalParts;
		private long _dataSizeBytes;
		private string _fileToken;

		public VaultStreamHeader()
		{
		}

		public int PartNumber
		{
			get { return _partNumber; }
			set { _partNumber = value; }
		}

		public int TotalParts
		{
			get { return _totalParts; }
			set { _totalParts = value; }
		}

		public long DataSizeBytes
		{
			get { return _dataSizeBytes; }
			set { _dataSizeBytes = value; }
		}

		public string FileToken
		{
			get { return _fileToken; }
			set { _fileToken = value; }
		}

		/// <summary>
		/// Reads the header at the stream's position; EndOfStreamException when the stream ends
		/// before it.
		/// </summary>
		public void ReadFromStream(Stream s)
		{
			BinaryReader br = new BinaryReader(s, Encoding.UTF8);
			_partNumber = br.ReadInt32();
			_totalParts = br.ReadInt32();
			_dataSizeBytes = br.ReadInt64();
			_fileToken = br.ReadString();
		}

		/// <summary>
		/// Writes the header in the form ReadFromStream reads.
		/// </summary>
		public void WriteToStream(Stream s)
		{
			BinaryWriter bw = new BinaryWriter(s, Encoding.UTF8);
			bw.Write(_partNumber);
			bw.Write(_totalParts);
			bw.Write(_dataSizeBytes);
			bw.Write(_fileToken ?? string.Empty);
			bw.Flush();
		}
	}
}
