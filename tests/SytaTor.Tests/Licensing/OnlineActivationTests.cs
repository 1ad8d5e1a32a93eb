/*
 * Drives LicenseManager2's activate, update and validate calls against a StandInLicenseServer on a
 * free loopback port. The manager reaches that server through the environment variable named by
 * LicenseServiceBase.ServiceAddressVariable. The variable is process-wide, so the constructor
 * saves its value and Dispose restores it. Each test starts a server with the error code it should
 * answer with, then checks the ErrorKind, the message and AllowRetry that result, whether the
 * success event fired, and how many requests arrived.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Devart.LicensingService;
using Devart.Shell;
using LicenseServer;
using Products;
using ProductLicensing;
using Xunit;

namespace SytaTor.Tests.Licensing
{
	/// <summary>
	/// LicenseManager2 against the licensing service stand-in, started on a loopback port
	/// for each test and pointed at through the service address setting. The stand-in refuses
	/// every call; each call maps the refusal as its code says.
	/// </summary>
	public class OnlineActivationTests : IDisposable
	{
		private readonly string savedAddress;

		public OnlineActivationTests()
		{
			savedAddress = Environment.GetEnvironmentVariable(LicenseServiceBase.ServiceAddressVariable);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable(LicenseServiceBase.ServiceAddressVariable, savedAddress);
		}

		private static int FreePort()
		{
			// Port 0 lets the OS pick an unused port. Stopping the probe frees the port for the
			// server, or leaves nothing listening on it.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		private static StandInLicenseServer StartStandIn(string errorCode)
		{
			StandInLicenseServer server = new StandInLicenseServer(FreePort(), errorCode);
			// Set before any LicenseManager2 call, so the manager's requests go to this server.
			Environment.SetEnvironmentVariable(LicenseServiceBase.ServiceAddressVariable, server.Address);
			return server;
		}

		private static LicenseRequest Request()
		{
			// Uses this machine's HardwareId with a fixed key and an empty third argument.
			return new LicenseRequest("TEST-KEY", Devart.SytaTor.Trial.ProductLicense.HardwareId, string.Empty);
		}

		[Fact]
		public void ActivationIsRefusedByTheService()
		{
			using (StandInLicenseServer server = StartStandIn(null))
			{
				LicenseManager2 manager = new LicenseManager2();
				bool activated = false;
				// The flag shows that a refused activation never raises ProductActivated.
				manager.ProductActivated += delegate { activated = true; };
				// The 30-second token bounds the call.
				using (CancellationTokenSource timeout = new CancellationTokenSource(TimeSpan.FromSeconds(30)))
				{
					ActivationResult result = manager.ActivateProduct(Request(), new SytaTorStudioProductInfo(), "session", timeout.Token, false);

					Assert.Equal(ActivationErrorKind.NoProductLicences, result.ErrorKind);
					Assert.Equal(CmdLibraryStrings.AgentNoProductLicences, result.ErrorMessage);
					Assert.True(result.AllowRetry);
				}
				Assert.False(activated);
				// One request only: the refusal is not retried within the call.
				Assert.Equal(1, server.RequestCount);
			}
		}

		/// <summary>
		/// Kinds are given as strings and parsed by enum name, spelled exactly as the enum declares
		/// them. An unlisted code such as "SomethingElse" maps to the same kind as
		/// UnspecifiedServerError, and every one of these rows allows a retry.
		/// </summary>
		[Theory]
		[InlineData(AppActivationServiceErrors.NoAvailableSeats, "NoAvailableSeats", true)]
		[InlineData(AppActivationServiceErrors.ProductVersionIsNotSupported, "ProductVersionIsNotSupported", true)]
		[InlineData(AppActivationServiceErrors.VersionMarkedBroken, "VersionMarkedBroken", true)]
		[InlineData(AppActivationServiceErrors.UnspecifiedServerError, "UncknownProductManagementServerError", true)]
		[InlineData("SomethingElse", "UncknownProductManagementServerError", true)]
		public void UpdateMapsEachRefusalToItsKind(string errorCode, string expectedKind, bool allowRetry)
		{
			using (StandInLicenseServer server = StartStandIn(errorCode))
			{
				LicenseManager2 manager = new LicenseManager2();
				bool updated = false;
				manager.ProductUpdated += delegate { updated = true; };
				ActivationResult result = manager.UpdateProduct(Request(), new SytaTorStudioProductInfo(), "session", "CODE", CancellationToken.None);

				Assert.Equal((ActivationErrorKind)Enum.Parse(typeof(ActivationErrorKind), expectedKind), result.ErrorKind);
				Assert.Equal(allowRetry, result.AllowRetry);
				Assert.False(updated);
			}
		}

		[Fact]
		public void ExpiredSubscriptionIsFinalAndNamesTheProduct()
		{
			// ProductExpired is the one refusal here that forbids a retry; its message names the
			// edition taken from SytaTorStudioProductInfo.
			using (StartStandIn(AppActivationServiceErrors.ProductExpired))
			{
				ActivationResult result = new LicenseManager2().UpdateProduct(Request(), new SytaTorStudioProductInfo(), "session", "CODE", CancellationToken.None);

				Assert.Equal(ActivationErrorKind.ProductExpired, result.ErrorKind);
				Assert.False(result.AllowRetry);
				Assert.Equal("The subscription of SytaTor Studio Enterprise has expired.", result.ErrorMessage);
			}
		}

		[Fact]
		public void UnknownErrorCodeIsNamedInTheMessage()
		{
			using (StartStandIn("SomethingElse"))
			{
				ActivationResult result = new LicenseManager2().ActivateProduct(Request(), new SytaTorStudioProductInfo(), "session", CancellationToken.None, false);
				// An unrecognized code is quoted in the message.
				Assert.Equal("Server Error: SomethingElse", result.ErrorMessage);
			}
		}

		[Fact]
		public void StatusQueryRefusedKeepsTheLicenceStatus()
		{
			// A refused status query still leaves ValidateLicense returning Valid, after exactly
			// one request.
			using (StandInLicenseServer server = StartStandIn(AppActivationServiceErrors.NoProductLicences))
			{
				LisenseStatus status = new LicenseManager2().ValidateLicense(Request(), new SytaTorStudioProductInfo(), "CODE", "session");
				Assert.Equal(LisenseStatus.Valid, status);
				Assert.Equal(1, server.RequestCount);
			}
		}

		[Fact]
		public void ServiceThatCannotBeReachedIsAConnectionError()
		{
			// FreePort released its port, so nothing listens there and the call cannot connect; no
			// server is started, so there is nothing to dispose.
			Environment.SetEnvironmentVariable(LicenseServiceBase.ServiceAddressVariable, "http://127.0.0.1:" + FreePort() + "/");
			ActivationResult result = new LicenseManager2().ActivateProduct(Request(), new SytaTorStudioProductInfo(), "session", CancellationToken.None, false);
			Assert.Equal(ActivationErrorKind.ConnectionError, result.ErrorKind);
			Assert.Equal(CmdLibraryStrings.ConnectionErrorMsg2, result.ErrorMessage);
		}
	}
}
