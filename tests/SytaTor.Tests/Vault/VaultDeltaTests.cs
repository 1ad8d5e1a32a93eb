using System.IO;
using System.Text;
using Xunit;

namespace SytaTor.Tests.Vault
{
	/// <summary>
	/// The VCDIFF decoder a compressed repository delta goes through, on a delta made by
	/// hand: ADD "abc", then COPY 3 bytes from target offset 0.
	/// </summary>
	public class VaultDeltaTests
	{
		[Fact]
		public void VCDiff_AddThenCopy_RebuildsTheTarget()
		{
			byte[] delta =
			{
				0xD6, 0xC3, 0xC4, 0x00, 0x00,   // magic, version, no header options
				0x00,                           // window without source segment
				0x0C,                           // length of the delta encoding
				0x06,                           // target window length
				0x00,                           // no compressed sections
				0x03, 0x03, 0x01,               // data, instructions, addresses lengths
				0x61, 0x62, 0x63,               // data: "abc"
				0x04, 0x13, 0x03,               // ADD 3; COPY mode 0, size 3
				0x00                            // address 0
			};
			MemoryStream target = new MemoryStream();
			VCDiff.VCDiff vcdiff = new VCDiff.VCDiff();
			vcdiff.SetSource();
			vcdiff.SetTarget(target);
			vcdiff.SetDelta(new MemoryStream(delta));

			vcdiff.Apply();

			Assert.Equal("abcabc", Encoding.ASCII.GetString(target.ToArray()));
		}

		[Fact]
		public void VCDiff_NotADelta_IsRefused()
		{
			VCDiff.VCDiff vcdiff = new VCDiff.VCDiff();
			vcdiff.SetSource();
			vcdiff.SetTarget(new MemoryStream());
			vcdiff.SetDelta(new MemoryStream(Encoding.ASCII.GetBytes("plain text")));

			Assert.Throws<InvalidDataException>(() => vcdiff.Apply());
		}
	}
}
