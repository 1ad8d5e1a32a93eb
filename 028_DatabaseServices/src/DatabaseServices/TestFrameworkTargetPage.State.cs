using System;
using System.Threading.Tasks;
using Devart.Shell;
using Devart.Shell.Controls;
using Devart.SytaTor;

namespace DatabaseServices
{
	/// <summary>
	/// The check of the chosen target: the page lets the install go on once the connection's
	/// server supports the CLR option that tSQLt needs.
	/// </summary>
	internal partial class TestFrameworkTargetPage
	{
		/// <summary>
		/// Checks the wizard's connection (while a wait overlay covers the page) and sets whether
		/// the page can continue, the error box and the wizard's ready flag from the answer. A
		/// check whose connection was changed meanwhile is dropped.
		/// </summary>
		private async void RefreshTargetState()
		{
			IDataConnectionSupport connection = _wizard.ConnectionSupport;
			_canContinue = false;
			_wizard.SetTargetReady(false);
			if (connection == null)
			{
				_connectionErrorBox.IsSupported = true;
				this.UpdateButtons();
				return;
			}

			bool supported;
			WaitOverlayControl.Close(ref _overlayHandle);
			_overlayHandle = WaitOverlayControl.Show(this, 0);
			try
			{
				supported = await Task.Run(() => ScriptLoader.IsClrOptionSupported(connection));
			}
			catch (Exception ex)
			{
				ServiceManager.TraceException(this, ex);
				supported = false;
			}
			finally
			{
				WaitOverlayControl.Close(ref _overlayHandle);
			}

			if (!ReferenceEquals(connection, _wizard.ConnectionSupport))
				return;

			_connectionErrorBox.IsSupported = supported;
			_canContinue = supported;
			_wizard.SetTargetReady(supported);
			this.UpdateButtons();
		}
	}
}
