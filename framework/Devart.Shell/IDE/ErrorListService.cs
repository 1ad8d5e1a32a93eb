using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Devart.Shell.IDE
{
	/// <summary>
	/// The error list: a list of the errors the providers add (category, description, file,
	/// line) on a page of the main window's bottom area, shown (not brought to the front) when an
	/// error is added; a double click asks the error's provider to navigate to it. Spans count
	/// lines and columns from 0 (the line shown is one more).
	/// </summary>
	internal sealed class ErrorListService : IErrorListService, ITextNavigable
	{
		private readonly ListView list = new ListView();
		private readonly ToolWindowHost window;

		public ErrorListService(MainForm mainForm)
		{
			list.View = View.Details;
			list.FullRowSelect = true;
			list.Columns.Add(ShellSR.ErrorListCategoryColumn, 80);
			list.Columns.Add(ShellSR.ErrorListDescriptionColumn, 480);
			list.Columns.Add(ShellSR.ErrorListFileColumn, 200);
			list.Columns.Add(ShellSR.ErrorListLineColumn, 60);
			list.DoubleClick += delegate { Navigate(); };
			window = new ToolWindowHost(mainForm, list, ShellSR.ErrorListCaption);
		}

		public IToolWindow Window
		{
			get { return window; }
		}

		public bool IsZeroBased
		{
			get { return true; }
		}

		/// <summary>
		/// The errors listed, in order.
		/// </summary>
		public IError[] Errors
		{
			get { return list.Items.Cast<ListViewItem>().Select(i => (IError)i.Tag).ToArray(); }
		}

		public void Add(IError error)
		{
			if (error == null)
			{
				return;
			}
			ListViewItem item = new ListViewItem(error.Category.ToString());
			item.SubItems.Add(error.Description ?? string.Empty);
			item.SubItems.Add(error.File ?? string.Empty);
			item.SubItems.Add(error.Span.IsEmpty ? string.Empty : (error.Span.Start.Y + 1).ToString(CultureInfo.CurrentCulture));
			item.Tag = error;
			list.Items.Add(item);
			window.ShowNoActivate();
		}

		public void RemoveErrors(IErrorProvider provider)
		{
			foreach (ListViewItem item in list.Items.Cast<ListViewItem>().ToList())
			{
				IError error = (IError)item.Tag;
				if (error.Provider == provider)
				{
					list.Items.Remove(item);
					if (provider != null)
					{
						provider.OnRemoveError(error);
					}
				}
			}
		}

		private void Navigate()
		{
			if (list.SelectedItems.Count == 0)
			{
				return;
			}
			IError error = (IError)list.SelectedItems[0].Tag;
			if (error.Provider != null && error.Provider.CanNavigate(error))
			{
				error.Provider.NavigateToError(error);
			}
		}
	}
}
