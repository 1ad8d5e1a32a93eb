using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.Shell.IDE;
using Devart.SytaTor;
using Devart.SytaTor.CodeAnalysis;
using Devart.SytaTor.CodeAnalysis.OptionsProfileDialog;
using Devart.SytaTor.Utils.Profiles;
using SytaTor.Tests.FindInvalidObjects;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.CodeAnalysis
{
	/// <summary>
	/// SQL Server code analysis (003): the service the module registers analyses a script by the
	/// rules of a profile, the Options dialog's Code Analysis > Profiles page turns rules on
	/// and off (under xvfb-run), and the user settings carry the rules' states.
	/// </summary>
	[Collection("ServiceManager")]
	public class CodeAnalysisJobTests : IDisposable
	{
		private const string NakedDelete = "DELETE FROM dbo.T;";

		private readonly string settingsFile = new ProductInfoService().GetString(ProductInfoString.SettingsFileName);

		public CodeAnalysisJobTests()
		{
			File.Delete(settingsFile);
		}

		public void Dispose()
		{
			File.Delete(settingsFile);
		}

		/// <summary>
		/// codeanalysis.sql holds a statement offending each rule (DF069 and DF073, off by default,
		/// are turned on); the list is every finding as "code line" (one-based).
		/// </summary>
		[Fact]
		public void ScriptGivesAFindingOfEveryRule()
		{
			string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CodeAnalysis", "codeanalysis.sql"));
			CodeAnalysisResult result = null;
			int rules = 0;
			CodeAnalysisHost.Run((service, container) =>
			{
				CodeAnalysisProfile profile = container.Resolve<CodeAnalysisProfile>(ProfileKind.Default);
				profile.GetRule("DF069").Enabled = true;
				profile.GetRule("DF073").Enabled = true;
				rules = profile.Rules.Count(r => r.Enabled);
				result = service.Analyze(script, profile);
			});

			Assert.Equal(95, rules);
			Assert.Empty(result.Exceptions.Select(e => e.Message));
			string[] findings = result.Units.Select(u => u.Code + " " + (u.Span.Start.Y + 1)).ToArray();
			Assert.Equal(ExpectedFindings, findings);
			Assert.Equal(95, result.Units.Select(u => u.Code).Distinct().Count());
		}

		/// <summary>
		/// The findings of codeanalysis.sql in text order ("code line"): each line's own rule, and
		/// the rules its statement offends besides (DF191 at every call of a procedure, DF070 at a
		/// table without an alias, DF063 at a table without a clustered index, ...).
		/// </summary>
		private static readonly string[] ExpectedFindings =
		{
			"DF001 2",
			"DF002 3",
			"DF003 4",
			"DF005 5",
			"DF006 7",
			"DF007 8",
			"DF008 9", "DF069 9",
			"DF011 10",
			"DF012 11",
			"DF013 12",
			"DF014 13",
			"DF015 14",
			"DF016 15",
			"DF017 16",
			"DF018 17",
			"DF028 18",
			"DF191 19", "DF029 19",
			"DF031 20",
			"DF032 21",
			"DF033 22",
			"DF048 23", "DF034 23",
			"DF035 24",
			"DF036 25", "DF047 25",
			"DF037 26",
			"DF038 27",
			"DF040 28",
			"DF041 29",
			"DF042 30",
			"DF043 31",
			"DF044 32",
			"DF045 33",
			"DF046 34",
			"DF049 35",
			"DF050 36",
			"DF051 37",
			"DF052 38",
			"DF026 39", "DF053 39", "DF191 39", "DF029 39",
			"DF054 40", "DF214 40",
			"DF055 41",
			"DF056 42", "DF070 42",
			"DF059 43",
			"DF060 44",
			"DF062 45",
			"DF063 46",
			"DF069 47",
			"DF078 48",
			"DF191 49", "DF029 49", "DF158 49",
			"DF185 50",
			"DF187 51",
			"DF048 52", "DF188 52",
			"DF063 53", "DF189 53",
			"DF063 54", "DF190 54",
			"DF192 55",
			"DF200 56", "DF195 56",
			"DF196 57",
			"DF197 58",
			"DF198 59",
			"DF199 60",
			"DF076 61",
			"DF200 62", "DF215 62",
			"DF191 63", "DF201 63",
			"DF203 64",
			"DF204 65",
			"DF205 66",
			"DF211 67",
			"DF212 68",
			"DF213 69",
			"DF070 70", "DF214 70",
			"DF215 71",
			"DF010 72",
			"DF184 73",
			"DF048 74",
			"DF047 75", "DF073 75",
			"DF186 76",
			"DF074 79",
			"DF193 80",
			"DF004 81",
			"DF039 82", "DF060 82",
			"DF210 83",
			"DF209 84",
			"DF208 85", "DF063 85",
			"DF068 86",
			"DF072 87", "DF026 87", "DF191 87", "DF029 87",
			"DF077 88",
			"DF009 89",
			"DF026 91", "DF194 91",
			"DF216 98",
			"DF206 109",
			"DF207 110", "DF214 110",
			"DF027 111",
			"DF063 114", "DF202 114"
		};

		/// <summary>
		/// Unticking DF035 on the Profiles page and pressing OK saves it; the next analysis with the
		/// user's profile skips the rule.
		/// </summary>
		[Fact]
		public void UntickedRuleIsSkippedByTheNextAnalysis()
		{
			string[] before = null, after = null;
			int listed = 0;
			EditionGuiHost.Run(mainWindow =>
			{
				IIocContainer container = ServiceManager.GetContainer(Constants.SqlProviderId);
				ICodeAnalysisService service = container.Resolve<ICodeAnalysisService>();
				before = CodeAnalysisHost.UserProfileCodes(service, container, NakedDelete);

				GuiSteps.WithOptionsDialog((MainForm)mainWindow, dialog =>
				{
					TreeNode category = dialog.Tree.Nodes.Cast<TreeNode>().Single(n => n.Text == "Code Analysis");
					dialog.Tree.SelectedNode = category.Nodes.Cast<TreeNode>().Single(n => n.Text == "Profiles");
					CodeAnalysisProfilePage page = Assert.IsAssignableFrom<CodeAnalysisProfilePage>(dialog.SelectedPage);
					ListView rules = page.Controls.OfType<ListView>().Single();
					listed = rules.Items.Count;
					ListViewItem item = rules.Items.Cast<ListViewItem>().Single(i => i.Text == "DF035");
					Assert.True(item.Checked);
					item.Checked = false;
					dialog.Apply();
				});

				after = CodeAnalysisHost.UserProfileCodes(service, container, NakedDelete);
			});

			Assert.Equal(95, listed);
			Assert.Contains("DF035", before);
			Assert.DoesNotContain("DF035", after);
			Assert.Equal(before.Where(c => c != "DF035"), after);
		}

		/// <summary>
		/// The code analysis settings are exported with the user settings; after a change, importing
		/// the file brings the rule back.
		/// </summary>
		[Fact]
		public void ImportedSettingsRestoreTheRule()
		{
			string file = Path.Combine(Path.GetTempPath(), "codeanalysis-settings-" + Guid.NewGuid().ToString("N") + ".xml");
			string[] changed = null, imported = null;
			string exported = null;
			try
			{
				CodeAnalysisHost.Run((service, container) =>
				{
					UserSettingsProvider provider = CreateProvider("CodeAnalysisProfiles");
					UserSettingsProvider.Export(file, new[] { provider });
					exported = File.ReadAllText(file);

					IOptionGroup group = ServiceManager.Options.StartEditGroup(CodeAnalysisProfile.OptionGroupName);
					group.SetValue("DeleteWithoutWhereClause", false);
					ServiceManager.Options.FinishEditGroup(CodeAnalysisProfile.OptionGroupName, true);
					changed = CodeAnalysisHost.UserProfileCodes(service, container, NakedDelete);

					UserSettingsProvider.Import(file, new[] { provider });
					imported = CodeAnalysisHost.UserProfileCodes(service, container, NakedDelete);
				});
			}
			finally
			{
				File.Delete(file);
			}

			Assert.Contains("<UserSettings Id=\"CodeAnalysisProfiles\">", exported);
			Assert.Contains("<Option Name=\"DeleteWithoutWhereClause\">True</Option>", exported);
			Assert.Contains("<Option Name=\"UseOutputInsteadOfIdentity\">False</Option>", exported);
			Assert.DoesNotContain("DF035", changed);
			Assert.Contains("DF035", imported);
		}

		/// <summary>
		/// The [UserSettingsProvider] of the loaded module assemblies whose [UserSettingsOption] has the id.
		/// </summary>
		private static UserSettingsProvider CreateProvider(string id)
		{
			Type type = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => a.GetName().Name == "Devart.SytaTor.CodeAnalysis.SqlServer")
				.SelectMany(a => a.GetTypes())
				.Single(t => t.IsDefined(typeof(UserSettingsProviderAttribute), false)
					&& ((UserSettingsOptionAttribute)Attribute.GetCustomAttribute(t, typeof(UserSettingsOptionAttribute))).Id == id);
			return (UserSettingsProvider)Activator.CreateInstance(type, true);
		}
	}
}
