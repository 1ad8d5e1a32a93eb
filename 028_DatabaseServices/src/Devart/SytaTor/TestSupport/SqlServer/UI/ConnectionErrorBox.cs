/*
 * A label that is visible only when the chosen connection does not support the CLR option. It
 * listens to the bound destination control and checks support again each time that control's
 * Connection property changes.
 */
using System.Windows.Forms;
using DatabaseServices;
using Devart.SytaTor.Controls;
using Devart.Shell.Drawing;
using Devart.Windows.Forms;
using Devart.Windows.Forms.XtraEditors;

namespace Devart.SytaTor.TestSupport.SqlServer.UI
{
    public class ConnectionErrorBox : DLabelControl
    {
        private IBindablePropertyProvider<DestinationProperty> destinationControl;

        public ConnectionErrorBox() : base(true)
        {
            AllowHtmlString = true;
            base.Image = new ImageDescriptor(20);
            base.Name = "ConnectionErrorBox";
            // The box starts hidden until a connection is checked.
            IsSupported = true;
            Paddings.Indent(this, AnchorStyles.Top, 1);
        }

        public bool IsSupported
        {
            // Inverts Visible, so a supported connection hides the box.
            get { return !base.Visible; }
            set { base.Visible = !value; }
        }

        public IBindablePropertyProvider<DestinationProperty> DestinationControl
        {
            get { return destinationControl; }
            set
            {
                // Unhooks the old control first so only one subscription exists. Setting null just
                // detaches.
                if (destinationControl != null)
                    destinationControl.BindablePropertyChanged -= OnDestinationPropertyChanged;

                destinationControl = value;

                if (destinationControl != null)
                    destinationControl.BindablePropertyChanged += OnDestinationPropertyChanged;
            }
        }

        private void OnDestinationPropertyChanged(object sender, PropertyChangedEventArgs<DestinationProperty> e)
        {
            // Changes to other properties are ignored.
            if (e.PropertyId == DestinationProperty.Connection)
            {
                var connectionSupport = (IDataConnectionSupport)destinationControl.GetProperty(e.PropertyId);
                IsSupported = ScriptLoader.IsClrOptionSupported(connectionSupport);
            }
        }
    }
}
