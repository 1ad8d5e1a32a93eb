using System;
using System.IO;

namespace Licensing
{
	/// <summary>
	/// What the evaluation locks count, kept between runs in the usage records.
	/// </summary>
	internal class UsageState
	{
		/// <summary>The last time seen by the expiration-date lock.</summary>
		internal DateTime bad;

		/// <summary>The last start, from which the days lock counts whole days.</summary>
		internal DateTime bae;

		/// <summary>The last confirmation by the licence server.</summary>
		internal DateTime baf;

		/// <summary>Executions so far.</summary>
		internal int bag;

		/// <summary>Minutes of run time so far.</summary>
		internal int bah;

		/// <summary>Days of use so far.</summary>
		internal int bai;

		/// <summary>The write counter: the newest of several records wins.</summary>
		internal ulong baj;

		/// <summary>The nonce of a pending activation request; 0 when none is pending.</summary>
		internal int bak;

		/// <summary>Set when the last server validation failed.</summary>
		internal bool bam;

		internal UsageState()
		{
			bad = DateTime.Now;
			bae = DateTime.Now;
			baf = DateTime.MinValue;
		}

		internal byte[] ToBytes()
		{
			MemoryStream stream = new MemoryStream();
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write(bad.Ticks);
			writer.Write(bae.Ticks);
			writer.Write(baf.Ticks);
			writer.Write(bag);
			writer.Write(bah);
			writer.Write(bai);
			writer.Write(baj);
			writer.Write(bak);
			writer.Write(bam);
			writer.Flush();
			return stream.ToArray();
		}

		internal static UsageState FromBytes(byte[] data)
		{
			BinaryReader reader = new BinaryReader(new MemoryStream(data));
			UsageState state = new UsageState();
			state.bad = new DateTime(reader.ReadInt64());
			state.bae = new DateTime(reader.ReadInt64());
			state.baf = new DateTime(reader.ReadInt64());
			state.bag = reader.ReadInt32();
			state.bah = reader.ReadInt32();
			state.bai = reader.ReadInt32();
			state.baj = reader.ReadUInt64();
			state.bak = reader.ReadInt32();
			state.bam = reader.ReadBoolean();
			return state;
		}
	}
}
