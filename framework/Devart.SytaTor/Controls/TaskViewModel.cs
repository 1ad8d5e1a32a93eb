using System.ComponentModel;
using System.Drawing;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// A row of a progress list: a task's description, image and state.
	/// </summary>
	public class TaskViewModel : INotifyPropertyChanged
	{
		private string description;
		private Image image;
		private TaskState status;

		public event PropertyChangedEventHandler PropertyChanged;

		public string Description
		{
			get { return description; }
			set { description = value; OnPropertyChanged("Description"); }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; OnPropertyChanged("Image"); }
		}

		public TaskState Status
		{
			get { return status; }
			set { status = value; OnPropertyChanged("Status"); }
		}

		/// <summary>
		/// What the row tells of the task's progress (an error's message); null: its state.
		/// </summary>
		public string ProgressDescription
		{
			get { return progressDescription; }
			set { progressDescription = value; OnPropertyChanged("ProgressDescription"); }
		}

		private string progressDescription;

		protected void OnPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
		}
	}
}
