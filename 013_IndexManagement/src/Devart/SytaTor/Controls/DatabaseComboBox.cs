using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Lists the databases of <see cref="ConnectionSupport"/>, read through <see cref="Presenter"/>
	/// when the list is first opened or the connection changes.
	/// </summary>
	internal class DatabaseComboBox : ComboBoxEdit
	{
		private IDataConnectionSupport connectionSupport;

		public IDatabaseComboBoxPresenter Presenter { get; set; }

		/// <summary>
		/// The connection whose databases are listed; setting another one clears the list.
		/// </summary>
		public IDataConnectionSupport ConnectionSupport
		{
			get { return connectionSupport; }
			set
			{
				if (connectionSupport == value)
				{
					return;
				}
				connectionSupport = value;
				Initialized = false;
				Properties.Items.Clear();
			}
		}

		public bool CanBeEmpty { get; set; }

		/// <summary>
		/// Reads the names again every time the list opens.
		/// </summary>
		public bool ForceRefresh { get; set; }

		public bool Initialized { get; set; }

		public BarManager MenuManager { get; set; }

		public Func<IEnumerable<object>> ObjectsGetter { get; set; }

		public ToolTipController ToolTipController { get; set; }

		/// <summary>
		/// Fills the list with the connection's databases, keeping the text.
		/// </summary>
		public void InitializeDatabases()
		{
			string text = Text;
			Properties.Items.Clear();
			IEnumerable<object> objects = ObjectsGetter?.Invoke();
			if (objects != null)
			{
				foreach (object item in objects)
				{
					Properties.Items.Add(item);
				}
			}
			else if (Presenter != null && connectionSupport != null)
			{
				foreach (string name in Presenter.GetDatabaseNames(connectionSupport))
				{
					Properties.Items.Add(name);
				}
			}
			Initialized = true;
			Text = text;
		}

		protected override void OnDropDown(EventArgs e)
		{
			if (!Initialized || ForceRefresh)
			{
				InitializeDatabases();
			}
			base.OnDropDown(e);
		}
	
		/// <summary>
		/// A database name given before the list was read joins the list, so it is shown.
		/// </summary>
		public override string Text
		{
			get { return base.Text; }
			set
			{
				if (!string.IsNullOrEmpty(value) && !Properties.Items.Contains(value))
				{
					Properties.Items.Add(value);
				}
				base.Text = value;
			}
		}
}
}
