/*
 * Checks two pieces of the execution notifications feature. Starting the command-line host must
 * register the ExecutionNotificationsOptions group with its default values. A class marked with
 * the Rule attribute and exported through MEF must be read back by RuleDefinition into its name,
 * provider id and display name, and must create a rule bound to the given parsing context.
 * TestRule, TestRuleResources and TestParsingContext are the smallest types the rule test needs.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.ComponentModel.Composition.Primitives;
using System.Linq;
using Devart.Shell;
using Devart.SytaTor.ExecutionListener.ExecutionWarnings;
using Devart.SytaTor.ExecutionListener.Interfaces;
using Xunit;

namespace SytaTor.Tests.ExecutionListener
{
	/// <summary>
	/// 011: the notifications option group as the hosts load it, and the [Rule] plug-in read back
	/// through MEF.
	/// </summary>
	[Collection("ServiceManager")]
	public class ExecutionListenerOptionsTests
	{
		[Fact]
		public void NotificationsOptionGroupIsLoadedWithItsDefaultValues()
		{
			using (var host = new global::CommandLine.CommandLineHost(new ShellInitParameters(new global::Products.SytaTorStudioProductInfo())))
			{
				System.IO.TextWriter savedOut = Console.Out;
				// The help text that /? prints goes to a throwaway writer, and the finally block
				// restores the console and resets Environment.ExitCode, either of which the host
				// may change.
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

				// The group is read only after Start, since starting the host is what loads the
				// option groups.
				IOptionGroup group = ServiceManager.Options.GetOptionGroup("ExecutionNotificationsOptions");

				Assert.NotNull(group);
				Assert.True(group.GetValue<bool>("EnableNotifications"));
				Assert.Equal(10, group.GetValue<int>("NotificationsMinTime"));
				Assert.Equal(7, group.GetValue<int>("NotificationsDuration"));
				Assert.True(group.GetValue<bool>("EnableTransactionReminder"));
			}
		}

		[Fact]
		public void RuleExportedThroughMefIsReadBackAndCreated()
		{
			var catalog = new TypeCatalog(typeof(TestRule));
			ComposablePartDefinition part = catalog.Parts.Single();
			// From the part's exports, the one whose contract name is IRule's full type name is
			// picked.
			System.ComponentModel.Composition.Primitives.ExportDefinition export = part.ExportDefinitions.Single(e => e.ContractName == typeof(IRule).FullName);

			var definition = new RuleDefinition(new Devart.SytaTor.ExecutionListener.ExecutionWarnings.ExportDefinition(part, export));

			Assert.Equal("TestRule", definition.Name);
			Assert.Equal(new Guid(TestRule.ProviderId), definition.ProviderId);
			// DisplayName comes from the static TestRuleName property of the type that
			// DisplayNameResource names.
			Assert.Equal(TestRuleResources.TestRuleName, definition.DisplayName);
			// The attribute sets no description, so Description stays null.
			Assert.Null(definition.Description);
			var context = new TestParsingContext();
			IRule rule = definition.CreateRule(context);
			Assert.IsType<TestRule>(rule);
			// CreateRule hands the context to TestRule's constructor, which keeps it in Context.
			Assert.Same(context, ((TestRule)rule).Context);
		}

		[Fact]
		public void RuleDefinitionRejectsAMissingDefinition()
		{
			Assert.Throws<ArgumentNullException>(() => new RuleDefinition(null));
		}

		public static class TestRuleResources
		{
			public static string TestRuleName
			{
				get { return "Test rule"; }
			}
		}

		public class TestParsingContext : IParsingContext
		{
		}

		[Rule(ProviderId, "TestRule", DisplayNameResource = typeof(TestRuleResources), DisplayNameProperty = "TestRuleName")]
		public class TestRule : IRule
		{
			public const string ProviderId = "b495f8f1-8f69-49ef-9ea5-92a3410a1dd1";

			public TestRule(IParsingContext context)
			{
				Context = context;
			}

			public IParsingContext Context { get; private set; }
		}
	}
}
