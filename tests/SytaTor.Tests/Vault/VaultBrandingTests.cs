/*
 * Checks two things: the product names and images that the Brander singleton gives for the
 * Standard edition, and CheckVersion's download and parsing of a version XML file. For the
 * download, WebRequest.DefaultWebProxy is pointed at the proxy port of a VaultServerStandIn
 * serving a directory that holds std_version.xml, so the request is answered on the local machine.
 * Each test restores the previous proxy in finally because the setting is process-wide.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using VaultLib;
using VaultServer.StandIn;
using Xunit;

namespace SytaTor.Tests.Vault
{
	/// <summary>
	/// Branding and the update check; the Vault server stand-in serves the version file
	/// as the HTTP proxy.
	/// </summary>
	public class VaultBrandingTests
	{
		[Fact]
		public void Brander_IsStandardEditionWithItsImages()
		{
			Brander b = Brander.getInstance();

			Assert.False(Brander.IsVaultPro());
			Assert.Equal("Vault Standard", b.productName());
			Assert.Equal("Vault Professional", Brander.GetProductName(Brander.Mode.VaultProMode));
			Assert.Equal(Brander.Mode.VaultStdMode, b.AppMode);
			// The icon getters are cast to Bitmap so that their pixel widths, 16 and 128, can be
			// checked.
			Assert.Equal(16, ((Bitmap)b.getIconBitmap16()).Width);
			Assert.Equal(128, ((Bitmap)b.getIconBitmap128()).Width);
			Assert.NotNull(b.getSplash());
			Assert.NotNull(b.getLoginImage());
		}

		[Fact]
		public void CheckVersion_ThroughTheProxy_ReadsLatestAndMessages()
		{
			string dir = Path.Combine(Path.GetTempPath(), "vaultversion_" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			// The file has one latest version and two messages: the first has major 4 and minor 2,
			// the second only major 3.
			File.WriteAllText(Path.Combine(dir, "std_version.xml"),
				"<vault><latest version=\"4.2.3\" /><message major=\"4\" minor=\"2\" message=\"Please update\" urgency=\"high\" /><message major=\"3\" message=\"Old\" /></vault>");
			IWebProxy saved = WebRequest.DefaultWebProxy;
			try
			{
				using (VaultServerStandIn server = new VaultServerStandIn(dir))
				{
					WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + server.ProxyPort);

					CheckVersion cv = CheckVersion.GetVersionInformationFromDorlaRenWebsite();

					Assert.Equal("4.2.3", cv.Latest);
					Assert.Equal(2, cv.Messages.Length);
					// Version 4.2.1 matches the message with major 4 and minor 2, but not the one
					// with major 3.
					Assert.True(cv.Messages[0].Match("4.2.1"));
					Assert.False(cv.Messages[1].Match("4.2.1"));
					Assert.Equal("Please update", cv.Messages[0].Message);
					Assert.Contains("PROXY GET http://www.vendor.example/vault/std_version.xml", File.ReadAllText(server.LogPath));
				}
			}
			finally
			{
				WebRequest.DefaultWebProxy = saved;
				try { Directory.Delete(dir, true); } catch { }
			}
		}

		[Fact]
		public void CheckVersion_NoServer_GivesNull()
		{
			IWebProxy saved = WebRequest.DefaultWebProxy;
			try
			{
				// A proxy port on which nothing listens: the check cannot reach the file.
				WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + VaultServerStandIn.PortFromSetting());
				// A failed fetch comes back as a null result rather than an exception.
				Assert.Null(CheckVersion.GetVersionInformationFromDorlaRenWebsite());
			}
			finally
			{
				WebRequest.DefaultWebProxy = saved;
			}
		}
	}
}
