/*
 * Holds a project, query, task text and association kind for a work item association, and raises
 * change notifications through the base class. Changing the project clears the query and task
 * text, and task text is stored only when it yields an id.
 */
using System.ComponentModel;
using System.Linq;
using Devart.ComponentModel.MVVM;
using Devart.SytaTor.VersionControl;
namespace Devart.SytaTor.SourceControl.WorkItems
{
	internal class WorkItemAssociationViewModel : ViewModelBase
	{
		private string project;
		private string query;
		private string taskString;
		private int taskId;
		private WorkItemAssociation associationType;
		public string Project
		{
			get
			{
				return project;
			}
			set
			{
				if (Project == value)
				{
					return;
				}
				project = value;
				// Going through the setters raises their notifications. Null task text passes the
				// parse check, so TaskId becomes 0.
				Query = (TaskString = null);
				OnPropertyChanged("Project");
			}
		}
		public string Query
		{
			get
			{
				return query;
			}
			set
			{
				if (Query != value)
				{
					query = value;
					OnPropertyChanged("Query");
				}
			}
		}
		public string TaskString
		{
			get
			{
				return taskString;
			}
			set
			{
				int id;
				// Text that fails to parse is ignored, so the previous text and TaskId stay. For
				// example, "42 Fix login" gives TaskId 42.
				if (TaskString != value && TryParseTaskId(value, out id))
				{
					TaskId = id;
					taskString = value;
					OnPropertyChanged("TaskString");
				}
			}
		}
		[Browsable(false)]
		public int TaskId
		{
			get
			{
				return taskId;
			}
			private set
			{
				taskId = value;
			}
		}
		public string AssociationTypeString
		{
			get
			{
				return AssociationType.ToString();
			}
			set
			{
				if (AssociationTypeString != value)
				{
					// Enum.Parse throws for any name that is not a WorkItemAssociation member.
					AssociationType = (WorkItemAssociation)System.Enum.Parse(typeof(WorkItemAssociation), value);
					OnPropertyChanged("AssociationTypeString");
				}
			}
		}
		[Browsable(false)]
		public WorkItemAssociation AssociationType
		{
			get
			{
				return associationType;
			}
			private set
			{
				associationType = value;
			}
		}
		public static bool TryParseTaskId(string text, out int id)
		{
			id = 0;
			// Only the text before the first space is parsed. Null or empty text returns true with
			// id 0.
			return string.IsNullOrEmpty(text) || int.TryParse(Enumerable.First(text.Split(new char[1] { ' ' }, 2)), out id);
		}
	}
}
