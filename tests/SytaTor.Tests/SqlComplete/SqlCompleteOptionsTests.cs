/*
 * Checks the SQL Server option group for SQL Complete, as it stands after the command-line host
 * has loaded the shell with a /? run, and its default values. One test clones a group built
 * directly and checks that the copy is independent. The rest check the date/time format strings
 * that DateTimeHelper chooses by type name, and the shape of the short "now" value it returns.
 */
using System;
using Devart.Shell;
using Devart.SytaTor.SqlComplete.Core.Features.Common.Options;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.Common;
using Devart.SytaTor.SqlComplete.Core.SqlServer.Features.SmartTag;
using Xunit;

namespace SytaTor.Tests.SqlComplete
{
	/// <summary>
	/// 025: the SQL Complete options of SQL Server as the hosts load them, and the date/time
	/// defaults the smart tag gives to parameters.
	/// </summary>
	[Collection("ServiceManager")]
	public class SqlCompleteOptionsTests
	{
		[Fact]
		public void SqlServerOptionGroupIsLoadedThroughTheHostWithItsDefaults()
		{
			using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
			{
				System.IO.TextWriter savedOut = Console.Out;
				// The help text is sent to a throwaway writer so it stays out of the test output;
				// the finally block restores the console and resets ExitCode, so the help run's
				// exit code does not carry over to the test process.
				Console.SetOut(new System.IO.StringWriter());
				try
				{
					host.Start(new[] { "/?" });
				}
				finally
				{
					Console.SetOut(savedOut);
					Environment.ExitCode = 0;
				}

				// The group is read only after Start, because the host's start is what loads the
				// options.
				IOptionGroup group = ServiceManager.Options.GetOptionGroup("SqlCompleteOptions");

				var sqlServerGroup = Assert.IsType<SqlServerCompleteOptionGroup>(group);
				Assert.IsType<SqlServerIgnoreDatabaseGroup>(sqlServerGroup.IgnoreDatabases);
				Assert.False(group.GetValue<bool>("IncludeDefaultSchema"));
				// "ConvertExecToScript" is one of the shell's common features, so decryption is on
				// by default.
				Assert.True(ServiceManager.Features.IsAvailable("ConvertExecToScript"));
				Assert.True(group.GetValue<bool>("DecryptEncryptedObjects"));
				Assert.Equal(true, sqlServerGroup.GetDefaultValue("DecryptEncryptedObjects"));
				Assert.Equal(false, sqlServerGroup.GetDefaultValue("IncludeDefaultSchema"));
			}
		}

		[Fact]
		public void EditedGroupIsACopyWithTheSameContainerAndValues()
		{
			// A null container is enough here; the clone must still come back as a
			// SqlServerCompleteOptionGroup.
			var group = new SqlServerCompleteOptionGroup(null);
			group.IncludeDefaultSchema = true;

			var clone = Assert.IsType<SqlServerCompleteOptionGroup>(group.Clone());

			Assert.NotSame(group, clone);
			Assert.True(clone.IncludeDefaultSchema);
			// Resetting the clone to defaults leaves the original at true, which shows the two
			// share no value storage.
			clone.SetDefaults();
			Assert.False(clone.IncludeDefaultSchema);
			Assert.True(group.IncludeDefaultSchema);
		}

		[Theory]
		[InlineData("time", "HH:mm:ss.fffffff")]
		[InlineData("DATETIME", "yyyy-MM-dd' 'HH:mm:ss.fff")]
		[InlineData("smalldatetime", "yyyy-MM-dd' 'HH:mm:ss")]
		public void DateTimeFormatsFollowTheTypePrecision(string type, string format)
		{
			// The fractional digits follow the type's precision: seven for time, three for
			// datetime, none for smalldatetime; the uppercase "DATETIME" shows the lookup ignores
			// case.
			Assert.Equal(format, DateTimeHelper.GetDateTimeFormat(type));
		}

		[Fact]
		public void UnknownDateTimeTypeHasNoFormatButAShortValue()
		{
			// A type with no format throws KeyNotFoundException, yet GetNowDateTimeShort still
			// returns date and time to the second for it; time and date give only their own part.
			Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => DateTimeHelper.GetDateTimeFormat("int"));
			Assert.Matches(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$", DateTimeHelper.GetNowDateTimeShort("int"));
			Assert.Matches(@"^\d{2}:\d{2}:\d{2}$", DateTimeHelper.GetNowDateTimeShort("time"));
			Assert.Matches(@"^\d{4}-\d{2}-\d{2}$", DateTimeHelper.GetNowDateTimeShort("date"));
		}
	}
}
