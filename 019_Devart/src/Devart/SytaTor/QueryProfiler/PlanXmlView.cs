using System.Drawing;
using System.Windows.Forms;
using Devart.Shell.Controls;

namespace Devart.SytaTor.QueryProfiler
{
	/// <summary>
	/// Shows the XML of a plan item read-only; the provider tells where an item keeps its XML.
	/// </summary>
	public abstract class PlanXmlView : ScalableControl, IProfilerElementView
	{
		private readonly TextBox xmlText;

		protected PlanXmlView()
		{
			xmlText = new TextBox
			{
				Name = "xmlText",
				Dock = DockStyle.Fill,
				Multiline = true,
				ReadOnly = true,
				ScrollBars = ScrollBars.Both,
				WordWrap = false,
				Font = new Font(FontFamily.GenericMonospace, 9f)
			};
			Controls.Add(xmlText);
		}

		/// <summary>
		/// The XML of the plan item.
		/// </summary>
		public abstract string GetPlanXml(IQueryProfilerElement planElement);

		public void ShowInfo(ProfilerHistoryElement profilerResult, IQueryProfilerElement element, string headerText)
		{
			xmlText.Text = element == null ? string.Empty : GetPlanXml(element);
			xmlText.Select(0, 0);
		}

		/// <summary>
		/// Select All on the view: selects the whole plan XML.
		/// </summary>
		public void SelectAll(Devart.Shell.ICommand command, object data)
		{
			xmlText.SelectAll();
		}
	}
}
