using System;
using System.Collections.Generic;
using Devart.Shell;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// The connection list of a tool bar: one item for each connection of the connection service
	/// whose provider is <see cref="Provider"/>; the item's value is the connection support.
	/// </summary>
	public class RepositoryItemConnectionComboBox : RepositoryItemImageComboBox
	{
		private readonly EditorButtonCollection buttons = new EditorButtonCollection();

		public Guid Provider { get; set; }

		public object ActiveItem { get; set; }

		public bool AutoHeight { get; set; }

		public EditorButtonCollection Buttons
		{
			get { return buttons; }
		}

		public int DropDownRows { get; set; }

		public bool DynamicPopupWidth { get; set; }

		public bool Initialized { get; set; }

		public string NullValuePrompt { get; set; }

		public bool NullValuePromptShowForEmptyValue { get; set; }

		/// <summary>
		/// Fills the items again from the connections known now.
		/// </summary>
		public void InitializeConnections()
		{
			Items.Clear();
			DataConnectionService service = ServiceManager.GetService<IDataConnectionService>() as DataConnectionService;
			if (service != null)
			{
				foreach (IDataConnection connection in service.Connections)
				{
					IDataConnectionSupport support = connection.ConnectionSupport;
					if (support == null || (Provider != Guid.Empty && connection.Provider != Provider))
						continue;
					Items.Add(new ImageComboBoxItem(connection.Name, support, -1));
				}
			}
			Initialized = true;
		}
	}
}
