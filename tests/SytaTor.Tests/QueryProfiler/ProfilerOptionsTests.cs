/*
 * Starts the command-line host with the studio product info so the SqlProfiler option group is
 * registered. It then edits the profiler's option page the way a dialog would and reads the stored
 * values back through ServiceManager.Options. One test links the free-plan-cache option to the
 * profiler's behaviour by checking the logged commands of a profile run. Another shows that
 * discarding an edit leaves the group unchanged. The last test works on MsSqlProfilerOptionGroup
 * directly, without a host.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.UI.Forms.Options;
using Devart.SytaTor;
using Devart.Windows.Forms.XtraEditors;
using Xunit;

namespace SytaTor.Tests.QueryProfiler
{
	/// <summary>
	/// The profiler's options: the "SqlProfiler" group of 019 adds its two server options by
	/// name (both off); the General page edits them.
	/// </summary>
	[Collection("ServiceManager")]
	public class ProfilerOptionsTests
	{
		/// <summary>
		/// The command-line host loads 019 through its export module (QueryProfilerModule is one of
		/// the shell's common features); the page is made the way the Options dialog makes it.
		/// </summary>
		private static void WithHost(Action steps)
		{
			// The host is disposed once the steps return, so everything the steps touch must
			// finish inside the delegate.
			using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
			{
				TextWriter savedOut = Console.Out;
				// Console output is swallowed while the host prints its help text.
				Console.SetOut(new StringWriter());
				try
				{
					host.Start(new[] { "/?" });
				}
				finally
				{
					// Restored in finally, so a failing start cannot leave the console redirected.
					Console.SetOut(savedOut);
					// Resets the exit code that the help run set, so it does not become the test
					// process's exit code.
					Environment.ExitCode = 0;
				}
				steps();
			}
		}

		[Fact]
		public void TickingFreePlanCacheOnTheGeneralPageSetsTheOption()
		{
			WithHost(delegate
			{
				Assert.False(Convert.ToBoolean(ServiceManager.Options.GetValue("SqlProfiler", "ProfilerFreeQueryPlanCache")));
				Assert.False(Convert.ToBoolean(ServiceManager.Options.GetValue("SqlProfiler", "ProfilerRemoveCleanBuffers")));
				Type pageType = Type.GetType("Devart.SytaTor.MsSqlProfilerOptionsControl, Devart.SytaTor.QueryProfiler.SqlServer", true);
				// Passing true lets Activator call a constructor that is not public.
				using (OptionPage page = (OptionPage)Activator.CreateInstance(pageType, true))
				{
					Assert.Equal("SqlProfiler", page.OptionGroupId);
					// Controls load from the group first, so the box starts unchecked.
					page.LoadToControls();
					DCheckEdit freeCache = (DCheckEdit)page.Controls.Find("chkFreeQueryPlanCache", true).Single();
					Assert.False(freeCache.Checked);
					freeCache.Checked = true;
					// ApplyChanges writes the ticked box into the group; the clean-buffers option
					// stays off.
					page.ApplyChanges();
				}
				Assert.True(Convert.ToBoolean(ServiceManager.Options.GetValue("SqlProfiler", "ProfilerFreeQueryPlanCache")));
				Assert.False(Convert.ToBoolean(ServiceManager.Options.GetValue("SqlProfiler", "ProfilerRemoveCleanBuffers")));

				// Profiling now frees the statement's cached plan before it runs (on the stand-in).
				string dataFile = SytaTor.Tests.Data.StandInFiles.Copy("profile.standin", "QueryProfiler");
				IDataConnectionSupport connection = ProfileQueryTests.Connect(dataFile);
				try
				{
					ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<Devart.SytaTor.QueryProfiler.IQueryProfiler>().Start(connection, ProfileQueryTests.Batch, false);
				}
				finally
				{
					connection.Close();
				}
				var log = SytaTor.Tests.Data.StandInFiles.ReadLog(dataFile);
				// The exact DBCC command, carrying the plan handle that the data file supplies.
				int free = log.IndexOf("DBCC FREEPROCCACHE (0x0600050012AB)");
				// Must be greater than zero, not just present, because the entry before it is read
				// next.
				Assert.True(free > 0);
				// The cached plan is looked up just before it is freed.
				Assert.Contains("sys.dm_exec_cached_plans", log[free - 1]);
				// The batch runs right after the free.
				Assert.Contains("dbo.T JOIN dbo.U", log[free + 1]);
				// The clean-buffers option is still off, so no buffers are dropped.
				Assert.DoesNotContain("DBCC DROPCLEANBUFFERS", log);
			});
		}

		[Fact]
		public void DiscardedEditLeavesTheGroup()
		{
			WithHost(delegate
			{
				Type pageType = Type.GetType("Devart.SytaTor.MsSqlProfilerOptionsControl, Devart.SytaTor.QueryProfiler.SqlServer", true);
				using (OptionPage page = (OptionPage)Activator.CreateInstance(pageType, true))
				{
					page.LoadToControls();
					((DCheckEdit)page.Controls.Find("chkRemoveCleanBuffers", true).Single()).Checked = true;
					// DiscardChanges drops the ticked box before anything reaches the group.
					page.DiscardChanges();
				}
				Assert.False(Convert.ToBoolean(ServiceManager.Options.GetValue("SqlProfiler", "ProfilerRemoveCleanBuffers")));
			});
		}

		[Fact]
		public void AddedOptionsConvertCopyAndResetLikeDeclaredOnes()
		{
			MsSqlProfilerOptionGroup group = new MsSqlProfilerOptionGroup();
			Assert.True(group.IsOptionSupported("ProfilerFreeQueryPlanCache"));
			// An option that was never set returns its default, 10 for this one.
			Assert.Equal(10f, group.GetValue<float>("ProfilerDifferenceDelta"));
			// A settings file stores the values as text.
			group.SetValue("ProfilerFreeQueryPlanCache", "True");
			// The text True is stored as a boolean true.
			Assert.Equal(true, group.GetValue("ProfilerFreeQueryPlanCache"));
			// The clone carries the value set so far.
			IOptionGroup clone = group.Clone();
			Assert.True(clone.GetValue<bool>("ProfilerFreeQueryPlanCache"));
			// SetDefaults resets the clone without touching the original group.
			clone.SetDefaults();
			Assert.False(clone.GetValue<bool>("ProfilerFreeQueryPlanCache"));
			Assert.True(group.GetValue<bool>("ProfilerFreeQueryPlanCache"));
			// An unknown name throws ArgumentException instead of adding an option.
			Assert.Throws<ArgumentException>(() => group.SetValue("ProfilerUnknown", true));
		}
	}
}
