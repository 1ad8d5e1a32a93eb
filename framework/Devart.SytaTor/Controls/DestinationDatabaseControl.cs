using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.UI.Interfaces;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// Chooses a connection and one of the databases of its server (read by the presenter when
	/// the connection changes); the Database value is the chosen database's name.
	/// </summary>
	public class DestinationDatabaseControl : DestinationConnectionControl
	{
		private readonly ComboBox databaseBox;
		private readonly Label serverVersionLabel;
		private bool filling;

		public DestinationDatabaseControl()
		{
			databaseBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, Dock = DockStyle.Fill, Name = "cbDatabase" };
			serverVersionLabel = new Label { AutoSize = true, Visible = false, Name = "lbServerVersion" };
			Layout.Controls.Add(new Label { Text = "Database:", AutoSize = true, Anchor = AnchorStyles.Left, Name = "lbDatabase" }, 0, 1);
			Layout.Controls.Add(databaseBox, 1, 1);
			Layout.Controls.Add(serverVersionLabel, 1, 2);
			databaseBox.TextChanged += OnDatabaseChanged;
		}

		/// <summary>
		/// Whether the version of the chosen connection's server is shown.
		/// </summary>
		public bool ShowServerVersion
		{
			get { return serverVersionLabel.Visible; }
			set { serverVersionLabel.Visible = value; }
		}

		public string SelectedDatabase
		{
			get { return string.IsNullOrEmpty(databaseBox.Text) ? null : databaseBox.Text; }
		}

		protected override void OnConnectionChanged()
		{
			FillDatabases();
			base.OnConnectionChanged();
		}

		/// <summary>
		/// Reads the databases of the chosen connection; one that cannot be read leaves the list
		/// empty (the name can still be typed).
		/// </summary>
		private void FillDatabases()
		{
			string chosen = databaseBox.Text;
			filling = true;
			try
			{
				databaseBox.Items.Clear();
				IDataConnectionSupport connection = SelectedConnection;
				IDatabaseDestinationPresenter databases = DestinationPresenter as IDatabaseDestinationPresenter;
				if (connection != null && databases != null)
				{
					try
					{
						foreach (string database in databases.GetDatabases(connection))
						{
							databaseBox.Items.Add(database);
						}
						serverVersionLabel.Text = connection.ServerInformation != null ? connection.ServerInformation.ServerVersion : string.Empty;
					}
					catch (Exception ex)
					{
						ServiceManager.TraceException(this, ex);
					}
				}
				databaseBox.Text = chosen;
			}
			finally
			{
				filling = false;
			}
		}

		private void OnDatabaseChanged(object sender, EventArgs e)
		{
			if (!filling)
			{
				OnBindablePropertyChanged(DestinationProperty.Database);
			}
		}

		public override object GetProperty(DestinationProperty propertyId)
		{
			return propertyId == DestinationProperty.Database ? SelectedDatabase : base.GetProperty(propertyId);
		}

		public override void SetProperty(DestinationProperty propertyId, object value)
		{
			if (propertyId == DestinationProperty.Database)
			{
				databaseBox.Text = value as string ?? string.Empty;
				return;
			}
			base.SetProperty(propertyId, value);
		}
	}
}
