using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;
using Devart.Diagram;
using Devart.Shell;
using Devart.SytaTor;
using Devart.SytaTor.QueryProfiler;
using SytaTor.Tests.Data;
using SytaTor.Tests.Gui;
using SytaTor.Tests.Monitor;
using Xunit;

namespace SytaTor.Tests.QueryProfiler
{
	/// <summary>
	/// In the GUI host (under xvfb-run), the results control the SQL Server container
	/// gives (019's SqlProfilerControl) draws a profiled statement's plan as a diagram of its
	/// operators with their hints, and compares two runs' plans one above the other.
	/// </summary>
	[Collection("ServiceManager")]
	public class PlanDiagramTests
	{
		public static readonly string Screenshot = Path.Combine(Path.GetTempPath(), "sytator-plan-diagram.png");

		[Fact]
		public void PlanOfAProfiledStatementShowsItsOperatorsLinksAndHints()
		{
			string dataFile = StandInFiles.Copy("profile.standin", "QueryProfiler");
			GuiHostRunner.Run(main =>
			{
				ProfilerHistoryElement result = Profile(dataFile);
				WithControl(main, control =>
				{
					((IQueryProfilerDocumentView)control).ShowItem(result, ProfilerElementType.Plan);
					Application.DoEvents();

					DiagramControl diagramControl = MonitorGuiHost.FindAll<DiagramControl>(control).Single();
					IList<IModel> models = diagramControl.Diagram.ModelService.RootModel.Children;
					// The statement over Nested Loops over two Index Scans: four boxes, three links.
					string[] operators = models.Where(m => m.GetType().Name == "OperationModel").Select(m => (string)ProfilerHost.Get(m, "Name")).ToArray();
					Assert.Equal(4, operators.Length);
					Assert.Equal(new[] { "Index Scan", "Index Scan", "Nested Loops" }, operators.Skip(1).OrderBy(n => n).ToArray());
					Assert.Equal(3, models.Count(m => m is LinkModel));
					// Each operator box is labelled with its name and its cost share.
					Assert.Contains(models.OfType<CommentModel>(), c => c.Text == "Nested Loops");
					Assert.Contains(models.OfType<CommentModel>(), c => c.Text != null && c.Text.StartsWith("Cost: "));
					// The root sits left of its inputs (the plan reads right to left).
					IModel nestedLoops = models.First(m => m.GetType().Name == "OperationModel" && (string)ProfilerHost.Get(m, "Name") == "Nested Loops");
					IModel indexScan = models.First(m => m.GetType().Name == "OperationModel" && (string)ProfilerHost.Get(m, "Name") == "Index Scan");
					Assert.True(indexScan.Location.XValue > nestedLoops.Location.XValue);

					// Pointing at an Index Scan shows its hint, which names the object it reads.
					diagramControl.Diagram.ControllerService.GetControllerForModel(indexScan).OnMouseEnter();
					DevExpress.Utils.SuperToolTip hint = (DevExpress.Utils.SuperToolTip)Field(diagramControl.Parent, "_superToolTip");
					Assert.Contains("Physical Operation: Index Scan\n", hint.ToString());
					Assert.Contains("[T]", hint.ToString());

					using (Bitmap picture = diagramControl.Diagram.CreateImage())
					{
						picture.Save(Screenshot);
					}
				});
			});
			Assert.True(File.Exists(Screenshot));
		}

		[Fact]
		public void TwoRunsComparedGiveTwoStackedDiagrams()
		{
			string dataFile = StandInFiles.Copy("profile.standin", "QueryProfiler");
			GuiHostRunner.Run(main =>
			{
				ProfilerHistoryElement first = Profile(dataFile);
				ProfilerHistoryElement second = Profile(dataFile);
				WithControl(main, control =>
				{
					control.AddItem(first);
					control.AddItem(second);
					IQueryProfilerElement[] plans = { first.Elements[0].FindElement(ProfilerElementType.Plan), second.Elements[0].FindElement(ProfilerElementType.Plan) };
					Assert.All(plans, p => Assert.Equal("ShowPlanXMLViewModel", p.Data.GetType().Name));
					Assert.True(control.CompareElements(plans));
					Application.DoEvents();

					Control compareView = MonitorGuiHost.FindAll<Control>(control).Single(c => c.Name == "DiagramCompareControl");
					DiagramControl[] diagrams = MonitorGuiHost.FindAll<DiagramControl>(compareView).ToArray();
					Assert.Equal(2, diagrams.Length);
					Assert.All(diagrams, d => Assert.Equal(4, d.Diagram.ModelService.RootModel.Children.Count(m => m.GetType().Name == "OperationModel")));
					Control upper = diagrams[0].Parent;
					Control lower = diagrams[1].Parent;
					Assert.NotEqual(upper.Top, lower.Top);
					Assert.True(Math.Abs(upper.Top - lower.Top) >= Math.Min(upper.Height, lower.Height));
					// With the lower diagram focused, it is the active one.
					diagrams[1].Focus();
					Application.DoEvents();
					Assert.Same(lower, compareView.GetType().GetMethod("GetActiveDiagram", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(compareView, null));

					// Two whole runs are compared by their properties instead (no diagrams for them);
					// a plan and a run cannot be compared at all.
					Assert.True(control.CompareElements(new IQueryProfilerElement[] { first, second }));
					Assert.Empty(MonitorGuiHost.FindAll<DiagramControl>(control));
					Assert.False(control.CompareElements(new IQueryProfilerElement[] { plans[0], first }));
				});
			});
		}

		/// <summary>
		/// A .sql file opened by File > Open runs on the connection made in the
		/// Database Explorer, in the database selected there; Query > Profile
		/// Query profiles its text and shows the results control below the text; a second run joins
		/// the history, checking both runs compares them, the plan diagram's popup saves the shown
		/// plan, exports it to a PNG and prints it, and File > Save As writes the SQL.
		/// </summary>
		[Fact]
		public void SqlDocumentProfilesItsQueryComparesTwoRunsAndSavesAPlan()
		{
			string dataFile = StandInFiles.Copy("profile.standin", "QueryProfiler");
			string planFile = Path.Combine(Path.GetTempPath(), "sytator-document-" + Guid.NewGuid().ToString("N") + ".sqlplan");
			string sqlFile = Path.ChangeExtension(planFile, ".sql");
			string savedSql = Path.ChangeExtension(planFile, ".saved.sql");
			string imageFile = Path.ChangeExtension(planFile, ".png");
			GuiHostRunner.Run(main =>
			{
				// The user connects in the Database Explorer, selects Shop and opens a .sql file (File > Open...).
				GuiSteps.Connect("Data Source=standin:" + dataFile + ";Initial Catalog=master");
				GuiSteps.SelectDatabase("Shop");
				File.WriteAllText(sqlFile, ProfileQueryTests.Batch);
				GuiSteps.ChooseFile(sqlFile);
				((Devart.Shell.IDE.MainForm)main).FindMenuItem("File", "Open...").PerformClick();
				var document = (SqlDocument)ServiceManager.Documents.FindDocument(sqlFile);
				Assert.Equal("Shop", document.Database);
				ToolStripMenuItem profile = ((Devart.Shell.IDE.MainForm)main).FindMenuItem("Query", "Profile Query");
				profile.PerformClick();
				Application.DoEvents();

				// The first statement's plan is drawn below the text.
				SqlProfilerControl control = MonitorGuiHost.FindAll<SqlProfilerControl>(document.Parent).Single();
				DiagramControl diagramControl = MonitorGuiHost.FindAll<DiagramControl>(control).Single();
				Assert.Equal(4, diagramControl.Diagram.ModelService.RootModel.Children.Count(m => m.GetType().Name == "OperationModel"));
				// The history keeps its width; the plan has the rest of the room.
				SplitContainer split = (SplitContainer)control.Controls.Find("splitContainer", true).Single();
				Assert.Equal(250, split.Panel1.Width);
				Assert.Equal(split.Width - 250 - split.SplitterWidth, diagramControl.Width);

				profile.PerformClick();
				TreeView history = (TreeView)control.Controls.Find("historyTree", true).Single();
				Assert.Equal(2, history.Nodes.Count);
				history.Nodes[0].Checked = true;
				history.Nodes[1].Checked = true;
				Assert.StartsWith("Properties comparison", control.Controls.Find("descriptionText", true).Single().Text);

				// The first run's plan, then the diagram's popup: Save Execution Plan As..., Export to Image...
				IQueryProfilerElement plan = ((ProfilerHistoryElement)history.Nodes[0].Tag).Elements[0].FindElement(ProfilerElementType.Plan);
				history.SelectedNode = Nodes(history.Nodes).Single(n => n.Tag == plan);
				diagramControl = MonitorGuiHost.FindAll<DiagramControl>(control).Single();
				diagramControl.Focus();
				typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(diagramControl, new object[] { new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0) });
				var popup = (ContextMenuStrip)ServiceManager.CommandBars.GetType().GetProperty("LastPopup").GetValue(ServiceManager.CommandBars);
				using (AnswerSaveDialog(planFile))
				{
					popup.Items.Cast<ToolStripItem>().Single(i => i.Text == "Save Execution Plan As...").PerformClick();
				}
				using (AnswerSaveDialog(imageFile))
				{
					popup.Items.Cast<ToolStripItem>().Single(i => i.Text == "Export to Image...").PerformClick();
				}
				// Print... asks for a printer with the diagram's print document; cancelled here.
				System.Drawing.Printing.PrintDocument printing = null;
				using (Timer answer = new Timer { Interval = 200 })
				{
					answer.Tick += delegate
					{
						Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Text == "Print");
						if (dialog == null)
							return;
						answer.Stop();
						printing = ((PrintDialog)Field(dialog, "owner")).Document;
						MonitorGuiHost.FindAll<Button>(dialog).First(b => b.Text == "Cancel").PerformClick();
					};
					answer.Start();
					popup.Items.Cast<ToolStripItem>().Single(i => i.Text == "Print...").PerformClick();
				}
				Assert.NotNull(printing);
				popup.Close();

				// File > Save As writes the document's SQL.
				document.Sql += "\r\n-- profiled";
				GuiSteps.ChooseFile(savedSql);
				((Devart.Shell.IDE.MainForm)main).FindMenuItem("File", "Save As...").PerformClick();
			});
			Assert.Equal(ProfileQueryTests.Batch + "\r\n-- profiled", File.ReadAllText(savedSql));
			List<string> log = StandInFiles.ReadLog(dataFile);
			Assert.Equal(2, log.Count(c => c.Contains("SET STATISTICS XML ON")));
			// The document's connection is switched to Shop before the query runs.
			Assert.InRange(log.IndexOf("USE [Shop]"), 0, log.FindIndex(c => c.Contains("SELECT * FROM dbo.T JOIN dbo.U")));
			Assert.Equal(2, log.Count(c => c.Contains("SELECT * FROM dbo.T JOIN dbo.U")));
			Assert.Equal(2, log.Count(c => c.Contains("RingBufferTarget/event")));
			try
			{
				Assert.Contains("StatementText=\"SELECT * FROM dbo.T JOIN dbo.U ON T.Id = U.Id\"", File.ReadAllText(planFile));
				Assert.Equal(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G' }, File.ReadAllBytes(imageFile).Take(4));
			}
			finally
			{
				File.Delete(planFile);
				File.Delete(imageFile);
				File.Delete(sqlFile);
				File.Delete(savedSql);
			}
		}

		private static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
		}

		/// <summary>
		/// Answers the save dialog that shows next with the file (a timer; dispose it afterwards).
		/// </summary>
		private static Timer AnswerSaveDialog(string file)
		{
			Timer answer = new Timer { Interval = 200 };
			answer.Tick += delegate
			{
				Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
				if (dialog == null)
					return;
				answer.Stop();
				ComboBox fileName = MonitorGuiHost.FindAll<ComboBox>(dialog).First(c => c.DropDownStyle == ComboBoxStyle.DropDown);
				fileName.Text = file;
				MonitorGuiHost.FindAll<Button>(dialog).First(b => b.Text.Replace("&", string.Empty) == "Save").PerformClick();
			};
			answer.Start();
			return answer;
		}

		private static ProfilerHistoryElement Profile(string dataFile)
		{
			IQueryProfiler profiler = ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IQueryProfiler>();
			IDataConnectionSupport connection = ProfileQueryTests.Connect(dataFile);
			try
			{
				return (ProfilerHistoryElement)profiler.Start(connection, ProfileQueryTests.Batch, false);
			}
			finally
			{
				connection.Close();
			}
		}

		private static void WithControl(Form main, Action<SqlProfilerControl> steps)
		{
			var control = (SqlProfilerControl)ServiceManager.GetContainer(Constants.SqlProviderId).Resolve<IQueryProfilerControl>();
			using (Form form = new Form { Size = new Size(1200, 800), Text = "Query Profiler", StartPosition = FormStartPosition.Manual, Location = Point.Empty })
			{
				control.Dock = DockStyle.Fill;
				form.Controls.Add(control);
				form.Show(main);
				steps(control);
			}
		}

		private static object Field(object instance, string name)
		{
			return instance.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(instance);
		}
	}
}
