/*
 * Converts the Connection of ConnectableCommandLineParameters between the editor model, the dialog
 * and the stored value.
 */
using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Interfaces;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
	/// <summary>
	/// The connection of the parameters, shown as its connection string; the dialog value is the
	/// default connection of the parameters' provider (IDataConnectionService).
	/// </summary>
	internal class ConnectionAttributeDialogValueConverter : IAttributeDialogValueConverter
	{
		public bool GetDialogValue(out object newValue, CmdEditorBuilderModel model)
		{
			newValue = null;
			// The cast throws InvalidCastException when the model holds another parameters type;
			// all three methods rely on it.
			ConnectableCommandLineParameters parameters = (ConnectableCommandLineParameters)model.Parameters;
			IDataConnectionService service = ServiceManager.GetService<IDataConnectionService>();
			// A missing service and a missing default connection both end in false, with newValue
			// left null.
			IDataConnection connection = service != null ? service.GetDefaultConnection(parameters.ProviderId) : null;
			if (connection == null)
			{
				return false;
			}
			newValue = connection.ConnectionSupport;
			return true;
		}

		public object GetValueFromModel(CmdEditorBuilderModel model)
		{
			IDataConnectionSupport connection = ((ConnectableCommandLineParameters)model.Parameters).Connection;
			return connection != null ? connection.ConnectionString : null;
		}

		/// <summary>
		/// The as cast turns any value that is not an IDataConnectionSupport, null included, into a
		/// null Connection instead of throwing.
		/// </summary>
		public void SetValueToModel(CmdEditorBuilderModel model, object value)
		{
			((ConnectableCommandLineParameters)model.Parameters).Connection = value as IDataConnectionSupport;
		}
	}
}
