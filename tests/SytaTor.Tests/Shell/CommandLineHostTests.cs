/*
 * Runs the command-line host in-process through CommandLineRun.Run with the arguments a process
 * would get, capturing standard output, error text and the exit code. The tests check help
 * listings, dispatch to a command provider, usage errors, the order of module lifecycle calls and
 * the features that become available. The commands come from ShellTestModule in this assembly.
 */
using System;
using System.IO;
using Devart.Shell;
using Xunit;

namespace SytaTor.Tests.Shell
{
	/// <summary>
	/// The command-line host as Launcher.Program.Run starts it after a valid licence, given the
	/// arguments the process would have.
	/// </summary>
	[Collection("ServiceManager")]
	public class CommandLineHostTests
	{
		/// <summary>
		/// afterRun receives the host while it is still alive, before it is disposed.
		/// </summary>
		private static int Run(string[] args, out string output, out string error, Action<global::CommandLine.CommandLineHost> afterRun = null)
		{
			return CommandLineRun.Run(args, out output, out error, afterRun);
		}

		[Fact]
		public void HelpListsTheCommandsOfTheModulesPresent()
		{
			int exitCode = Run(new[] { "/?" }, out string output, out string error);

			Assert.Equal(0, exitCode);
			Assert.Contains("/shelltestecho", output);
			Assert.Contains("Writes the text of its /text option.", output);
			// Its feature is not available, so the command is not there.
			Assert.DoesNotContain("shelltestgated", output);
		}

		[Fact]
		public void UnknownCommandGivesAnErrorAndANonZeroExitCode()
		{
			int exitCode = Run(new[] { "/nosuchverb" }, out string output, out string error);

			Assert.NotEqual(0, exitCode);
			Assert.Contains("nosuchverb", error);
		}

		[Fact]
		public void CommandRunsItsProviderAndEndsWithItsExitCode()
		{
			// The verb is given here without a slash. The output is the registered service's
			// prefix "echo: " followed by the text.
			int exitCode = Run(new[] { "shelltestecho", "/text:hello", "/exitcode:7" }, out string output, out string error);

			Assert.Equal(7, exitCode);
			Assert.Contains("echo: hello", output);
		}

		[Fact]
		public void CommandHelpShowsOptionsExitCodesAndSamples()
		{
			int exitCode = Run(new[] { "/shelltestecho", "/?" }, out string output, out string error);

			Assert.Equal(0, exitCode);
			Assert.Contains("/text", output);
			Assert.Contains("/exitcode", output);
			Assert.Contains(ShellSR.ErrorCodesUsageError, output);
			Assert.Contains("sytatorsqlcmd /shelltestecho /text:hello", output);
		}

		/// <summary>
		/// A missing required option or an unknown option ends with 10, and a repeated option ends
		/// with 11. The error text names the offending option.
		/// </summary>
		[Theory]
		[InlineData(new[] { "/shelltestecho" }, 10, "text")]
		[InlineData(new[] { "/shelltestecho", "/text:a", "/colour:red" }, 10, "colour")]
		[InlineData(new[] { "/shelltestecho", "/text:a", "/text:b" }, 11, "text")]
		public void WrongCommandLinesEndWithTheirUsageExitCode(string[] args, int expectedExitCode, string named)
		{
			int exitCode = Run(args, out string output, out string error);

			Assert.Equal(expectedExitCode, exitCode);
			Assert.Contains(named, error);
		}

		[Fact]
		public void ModulesAreStartedInOrderAndDetachedOnDispose()
		{
			ShellTestModule.Calls.Clear();
			string[] callsWhileRunning = null;

			// The callback takes a snapshot of Calls while the host is alive, so Detach is not in
			// it yet. Detach is the last call only after Run returns.
			Run(new[] { "/?" }, out string output, out string error, host => callsWhileRunning = ShellTestModule.Calls.ToArray());

			Assert.Equal(new[] { "RegisterServices", "RegisterCommands", "Attach" }, callsWhileRunning);
			Assert.Equal("Detach", ShellTestModule.Calls[ShellTestModule.Calls.Count - 1]);
		}

		[Fact]
		public void CommonFeaturesAreAddedBeforeTheEditionFeatures()
		{
			// Features are read from ServiceManager after the host run.
			Run(new[] { "/?" }, out string output, out string error);

			Assert.True(ServiceManager.Features.IsAvailable("SourceControl"));
			Assert.True(ServiceManager.Features.IsAvailable("Monitor"));
			Assert.False(ServiceManager.Features.IsAvailable("AutoTest"));
		}
	}
}
