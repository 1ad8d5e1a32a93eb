using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Devart.Shell;
using Devart.Shell.IDE;
using Devart.Shell.Wizards;
using Devart.SytaTor;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using Xunit;

namespace SytaTor.Tests.SchemaCompare
{
	/// <summary>
	/// The Execute Script command of the schema-tools module opens the wizard on the
	/// current connection; its database box offers "as in script" first, and Finish runs each
	/// batch of the file on the stand-in server.
	/// </summary>
	[Collection("ServiceManager")]
	public class ExecuteScriptGuiTests
	{
		[Fact]
		public void ExecuteScriptCommandRunsEachBatchOfTheFile()
		{
			string dataFile = StandInFiles.Copy("execute.standin", "SchemaCompare");
			string scriptFile = WriteScript(dataFile);
			string[] databases = null;
			string shown = null;
			bool warning = true;
			string finishText = RunWizard(dataFile, scriptFile, form =>
			{
				ComboBox database = Find<ComboBox>(form, "databaseComboBox");
				databases = database.Items.Cast<string>().ToArray();
				shown = database.Text;
				warning = Find<Label>(form, "warningLabel").Visible;
			});
			Assert.Equal(new[] { "<as in script>", "master", "Sales" }, databases);
			Assert.Equal("<as in script>", shown);
			Assert.False(warning);
			Assert.Equal("Close", finishText);
			AssertBatchesRan(dataFile);
		}

		// On Azure SQL Database the box lists the databases only; choosing one shows the warning
		// that the script runs there, and the script runs in it.
		[Fact]
		public void OnAzureTheChosenDatabaseIsWarnedOfAndUsed()
		{
			string dataFile = StandInFiles.Copy("execute-azure.standin", "SchemaCompare");
			string scriptFile = WriteScript(dataFile);
			string[] databases = null;
			string warning = null;
			string finishText = RunWizard(dataFile, scriptFile, form =>
			{
				ComboBox database = Find<ComboBox>(form, "databaseComboBox");
				databases = database.Items.Cast<string>().ToArray();
				database.SelectedItem = "Sales";
				Label label = Find<Label>(form, "warningLabel");
				warning = label.Visible ? label.Text : null;
			});
			Assert.Equal(new[] { "master", "Sales" }, databases);
			Assert.Equal(Devart.SytaTor.SqlServer.MsSqlSR.WarningExecuteToSchema, warning);
			Assert.Equal("Close", finishText);
			AssertBatchesRan(dataFile);
		}

		private static string WriteScript(string dataFile)
		{
			string scriptFile = Path.Combine(Path.GetDirectoryName(dataFile), Path.GetFileNameWithoutExtension(dataFile) + ".sql");
			File.WriteAllText(scriptFile, "CREATE TABLE dbo.Notes (id int)\r\nGO\r\nINSERT dbo.Notes (id) VALUES (1)\r\ngo\r\nUPDATE STATISTICS dbo.Notes\r\n");
			return scriptFile;
		}

		private static void AssertBatchesRan(string dataFile)
		{
			List<string> log = StandInFiles.ReadLog(dataFile);
			int create = log.IndexOf("CREATE TABLE dbo.Notes (id int)");
			int insert = log.IndexOf("INSERT dbo.Notes (id) VALUES (1)");
			int update = log.IndexOf("UPDATE STATISTICS dbo.Notes");
			Assert.True(create >= 0 && create < insert && insert < update, string.Join(Environment.NewLine, log));
		}

		/// <summary>
		/// Runs the Execute Script command of the GUI host with the stand-in connected in the
		/// Database Explorer; in the wizard the script file is entered, steps run, and Finish clicked.
		/// Gives the Finish button's text after the execution.
		/// </summary>
		private static string RunWizard(string dataFile, string scriptFile, Action<Form> steps)
		{
			Exception failure = null;
			string finishText = null;
			GuiHostRunner.Run(mainWindow =>
			{
				GuiSteps.Connect("Data Source=standin:" + dataFile);
				SytaTor.Tests.DataExportImport.GuiHostRun.WhenOpen<WizardForm>(form =>
				{
					try
					{
						Find<TextBox>(form, "fileTextBox").Text = scriptFile;
						steps(form);
						Button finish = (Button)form.GetType().GetField("finishButton", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(form);
						Assert.True(finish.Enabled);
						finish.PerformClick();
						finishText = finish.Text;
					}
					catch (Exception ex)
					{
						failure = ex;
					}
					finally
					{
						if (!form.IsDisposed)
						{
							form.Close();
						}
					}
				});
				ToolStripMenuItem command = ((MainForm)mainWindow).FindMenuItem("SchemaTools", "Execute Script...");
				Assert.NotNull(command);
				command.PerformClick();
			});
			Assert.Null(failure);
			return finishText;
		}

		private static T Find<T>(Control parent, string name) where T : Control
		{
			return Assert.IsType<T>(parent.Controls.Find(name, true).Single());
		}
	}
}
