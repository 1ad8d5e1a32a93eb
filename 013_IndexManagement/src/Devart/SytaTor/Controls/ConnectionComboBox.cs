using System;
using System.Collections.Generic;
using Devart.Shell;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Lists the connections of the connection service (of <see cref="Provider"/> unless it is
	/// empty); its EditValue is the selected <see cref="IDataConnectionSupport"/>.
	/// </summary>
	internal class ConnectionComboBox : ComboBoxEdit
	{
		public bool CanBeEmpty { get; set; }

		/// <summary>
		/// Reads the connections again every time the list opens.
		/// </summary>
		public bool ForceRefresh { get; set; }

		public bool Initialized { get; set; }

		public BarManager MenuManager { get; set; }

		public Func<IEnumerable<object>> ObjectsGetter { get; set; }

		public Guid Provider { get; set; }

		public ToolTipController ToolTipController { get; set; }

		/// <summary>
		/// Fills the list with the known connections, keeping the selected one.
		/// </summary>
		public void InitializeConnections()
		{
			object selected = EditValue;
			Properties.Items.Clear();
			IEnumerable<object> objects = ObjectsGetter?.Invoke();
			if (objects != null)
			{
				foreach (object item in objects)
				{
					Properties.Items.Add(item);
				}
			}
			else
			{
				DataConnectionService service = ServiceManager.GetService<IDataConnectionService>() as DataConnectionService;
				if (service != null)
				{
					foreach (IDataConnection connection in service.Connections)
					{
						if (Provider == Guid.Empty || connection.ConnectionSupport.Provider == Provider)
						{
							Properties.Items.Add(connection.ConnectionSupport);
						}
					}
				}
			}
			Initialized = true;
			if (selected != null && !Properties.Items.Contains(selected))
			{
				Properties.Items.Add(selected);
			}
			EditValue = selected;
		}

		protected override void OnDropDown(EventArgs e)
		{
			if (!Initialized || ForceRefresh)
			{
				InitializeConnections();
			}
			base.OnDropDown(e);
		}
	
		/// <summary>
		/// The selected connection; one not yet in the list joins it.
		/// </summary>
		public new object EditValue
		{
			get { return base.EditValue; }
			set
			{
				if (value != null && !Properties.Items.Contains(value))
				{
					Properties.Items.Add(value);
				}
				base.EditValue = value;
			}
		}
}
}
