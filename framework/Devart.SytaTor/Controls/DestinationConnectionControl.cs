using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Devart.SytaTor.UI.Interfaces;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Chooses a connection among those its presenter offers (a combo box of their names).
	/// Connection and DataConnectionSupport both read and set the chosen connection; a change
	/// raises BindablePropertyChanged for both.
	/// </summary>
	public class DestinationConnectionControl : UserControl, IBindablePropertyProvider<DestinationProperty>
	{
		private readonly ComboBox connectionBox;
		private IConnectionDestinationPresenter presenter;
		private bool filling;

		public DestinationConnectionControl()
		{
			TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Name = "tlpConnection" };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			connectionBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Dock = DockStyle.Fill, Name = "cbConnection" };
			layout.Controls.Add(new Label { Text = "Connection:", AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbConnection" }, 0, 0);
			layout.Controls.Add(connectionBox, 1, 0);
			Controls.Add(layout);
			Layout = layout;
			connectionBox.SelectedIndexChanged += OnConnectionSelected;
		}

		public event EventHandler<PropertyChangedEventArgs<DestinationProperty>> BindablePropertyChanged;

		/// <summary>
		/// The layout the derived controls add their rows to.
		/// </summary>
		protected new TableLayoutPanel Layout { get; private set; }

		/// <summary>
		/// Whether the user may add and edit connections from here.
		/// </summary>
		public bool AllowEditConnections { get; set; }

		/// <summary>
		/// Offers the connections; the presenter's chosen connection is chosen here.
		/// </summary>
		public IConnectionDestinationPresenter DestinationPresenter
		{
			get { return presenter; }
			set
			{
				if (presenter != null)
				{
					presenter.ConnectionSupportChanged -= OnPresenterConnectionChanged;
				}
				presenter = value;
				FillConnections(value != null ? value.ConnectionSupport : null);
				if (presenter != null)
				{
					presenter.ConnectionSupportChanged += OnPresenterConnectionChanged;
				}
			}
		}

		/// <summary>
		/// A connection the presenter is given is chosen here as the user would choose it.
		/// </summary>
		private void OnPresenterConnectionChanged(object sender, EventArgs e)
		{
			if (!ReferenceEquals(presenter.ConnectionSupport, SelectedConnection))
			{
				Select(presenter.ConnectionSupport);
			}
		}

		public IDataConnectionSupport SelectedConnection
		{
			get
			{
				ConnectionItem item = connectionBox.SelectedItem as ConnectionItem;
				return item != null ? item.Connection : null;
			}
		}

		private void FillConnections(IDataConnectionSupport selected)
		{
			filling = true;
			try
			{
				connectionBox.Items.Clear();
				IList<IDataConnectionSupport> connections = presenter != null ? presenter.GetConnections() : new List<IDataConnectionSupport>();
				foreach (IDataConnectionSupport connection in connections)
				{
					connectionBox.Items.Add(new ConnectionItem(connection));
				}
				Select(selected);
			}
			finally
			{
				filling = false;
			}
		}

		private void Select(IDataConnectionSupport connection)
		{
			if (connection == null)
			{
				connectionBox.SelectedIndex = -1;
				return;
			}
			foreach (ConnectionItem item in connectionBox.Items)
			{
				if (ReferenceEquals(item.Connection, connection))
				{
					connectionBox.SelectedItem = item;
					return;
				}
			}
			ConnectionItem added = new ConnectionItem(connection);
			connectionBox.Items.Insert(0, added);
			connectionBox.SelectedItem = added;
		}

		private void OnConnectionSelected(object sender, EventArgs e)
		{
			if (presenter != null)
			{
				presenter.ConnectionSupport = SelectedConnection;
			}
			if (!filling)
			{
				OnConnectionChanged();
			}
		}

		/// <summary>
		/// Raises the change of the connection; a derived control reads what follows from it first.
		/// </summary>
		protected virtual void OnConnectionChanged()
		{
			OnBindablePropertyChanged(DestinationProperty.Connection);
			OnBindablePropertyChanged(DestinationProperty.DataConnectionSupport);
		}

		protected void OnBindablePropertyChanged(DestinationProperty propertyId)
		{
			BindablePropertyChanged?.Invoke(this, new PropertyChangedEventArgs<DestinationProperty>(propertyId));
		}

		/// <summary>
		/// The control holds the connection only.
		/// </summary>
		public virtual bool IsPropertySupported(DestinationProperty propertyId)
		{
			return propertyId == DestinationProperty.Connection || propertyId == DestinationProperty.DataConnectionSupport;
		}

		public virtual object GetProperty(DestinationProperty propertyId)
		{
			switch (propertyId)
			{
				case DestinationProperty.Connection:
				case DestinationProperty.DataConnectionSupport:
					return SelectedConnection;
				default:
					return null;
			}
		}

		/// <summary>
		/// Sets the value as the user would choose it (the change is raised).
		/// </summary>
		public virtual void SetProperty(DestinationProperty propertyId, object value)
		{
			switch (propertyId)
			{
				case DestinationProperty.Connection:
				case DestinationProperty.DataConnectionSupport:
					Select(value as IDataConnectionSupport);
					break;
			}
		}

		private sealed class ConnectionItem
		{
			public ConnectionItem(IDataConnectionSupport connection)
			{
				Connection = connection;
			}

			public IDataConnectionSupport Connection { get; private set; }

			public override string ToString()
			{
				return Connection.GetDefaultName();
			}
		}
	}
}
