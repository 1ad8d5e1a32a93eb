/*
 * Holds the database-selection state for a picker: the names on offer, the databases chosen in the
 * shared list, and a three-state select-all flag derived from the two. SelectDatabases and
 * RestoreSelection rewrite the chosen list and then raise the change event. Subscribers attach to
 * that event through the add and remove handler methods. The select-all calculation in
 * SelectDatabases compares against the offered names that RestoreSelection stores. SelectionText
 * turns the current state into the caption shown to the user.
 */
namespace DatabaseSelection
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Text;
	using System.Windows.Forms;

	using Devart.SytaTor;

	using DatabaseInfo;

	internal class DatabaseSelectionModel
	{
		private SelectionRegistry selectionRegistry;
		private DatabaseList databaseList;
		private IDatabaseInfo databaseInfo;
		private bool isChecked;
		private CheckState selectAll;
		/// <summary>
		/// Names available for selection, set only through RestoreSelection. Checked means the
		/// chosen count equals this collection's count.
		/// </summary>
		private ICollection<string> selectedNames;
		private EventHandler selectionChanged;
		public DatabaseSelectionModel(DatabaseList list, SelectionRegistry registry, IDatabaseInfo info)
		{
			databaseInfo = info;
			selectionRegistry = registry;
			selectionRegistry.Register(this);
			this.databaseList = list;
		}

		[Bindable(true)]
		public bool IsChecked
		{
			get { return isChecked; }
			set { isChecked = value; }
		}

		public CheckState SelectAll
		{
			get { return selectAll; }
			private set { selectAll = value; }
		}

		public IEnumerable<string> SelectedDatabases()
		{
			return databaseList.SelectedDatabases();
		}

		public ICollection<string> SelectedNames()
		{
			return selectedNames;
		}

		private void SetSelectedNames(ICollection<string> names)
		{
			selectedNames = names;
		}

		public string AllDatabasesText()
		{
			return string.Format("{0} {1}", SqlSearchSR.AllCaption, databaseInfo.CurrentDatabase());
		}

		public string SystemDatabasesText()
		{
			return string.Format("{0} {1}", SqlSearchSR.SystemCaptionPrefix, databaseInfo.CurrentDatabase());
		}

		public string CurrentDatabaseName()
		{
			return databaseInfo.CurrentDatabase();
		}

		public bool CheckSystemDatabase(string databaseName)
		{
			return databaseInfo.IsSystemDatabase(databaseName);
		}

		public void SelectDatabases(IEnumerable<string> databases)
		{
			databaseList.SelectedDatabases().Clear();
			foreach (string database in databases)
			{
				databaseList.SelectedDatabases().Add(database);
			}
			// Worked example with 3 offered names: choosing 3 gives Checked, choosing 1 gives
			// Indeterminate, choosing none gives Unchecked and skips the offered-names count
			// entirely.
			SelectAll = databaseList.SelectedDatabases().Count == 0
				? CheckState.Unchecked
				: databaseList.SelectedDatabases().Count == SelectedNames().Count
					? CheckState.Checked
					: CheckState.Indeterminate;
			OnSelectionChanged();
		}

		public void RestoreSelection(ICollection<string> names, string currentDatabase)
		{
			SetSelectedNames(names);
			databaseList.SelectedDatabases().Clear();
			// If the current database is offered, it becomes the sole selection and is marked
			// Indeterminate without counting, even when it is the only name. Otherwise the
			// selection is emptied through SelectDatabases, which yields Unchecked.
			if (SelectedNames().Contains(currentDatabase))
			{
				databaseList.SelectedDatabases().Add(currentDatabase);
				SelectAll = CheckState.Indeterminate;
				OnSelectionChanged();
			}
			else
			{
				SelectDatabases(new List<string>());
			}
		}

		public string SelectionText()
		{
			// The all-databases caption needs everything chosen and more than one offered name. A
			// single offered name falls through and is shown by its own name.
			if (SelectAll == CheckState.Checked && SelectedNames().Count > 1)
			{
				return AllDatabasesText();
			}
			if (SelectedDatabases() != null && SelectedDatabases().Count() > 0)
			{
				StringBuilder text = new StringBuilder();
				foreach (string database in SelectedDatabases())
				{
					// The separator goes before every name but the first, so databases a and b
					// give "a; b".
					text.AppendFormat(text.Length != 0 ? "; {0}" : "{0}", database);
				}
				return text.ToString();
			}
			// Prompt caption used when nothing is chosen.
			return Devart.SytaTor.UISR.SelectDatabases;
		}

		private void OnSelectionChanged()
		{
			// The field is null until a handler is attached, or after the last one is removed.
			if (selectionChanged != null)
			{
				selectionChanged(this, new EventArgs());
			}
		}

		public void AddSelectionChangedHandler(EventHandler handler)
		{
			EventHandler current = selectionChanged;
			EventHandler original;
			// Lock-free update: build the combined delegate from the value read, then swap it in
			// only if the field still holds that value. If another thread changed the field in the
			// meantime, retry with the newer value.
			do
			{
				original = current;
				EventHandler combined = (EventHandler)Delegate.Combine(original, handler);
				current = System.Threading.Interlocked.CompareExchange(ref selectionChanged, combined, original);
			} while (current != original);
		}

		public void RemoveSelectionChangedHandler(EventHandler handler)
		{
			EventHandler current = selectionChanged;
			EventHandler original;
			do
			{
				original = current;
				EventHandler remaining = (EventHandler)Delegate.Remove(original, handler);
				current = System.Threading.Interlocked.CompareExchange(ref selectionChanged, remaining, original);
			} while (current != original);
		}
	}
}
