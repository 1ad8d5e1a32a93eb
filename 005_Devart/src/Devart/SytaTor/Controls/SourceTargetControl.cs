using System;
using System.Windows.Forms;
using Devart.Shell;

namespace Devart.SytaTor.Controls
{
	/// <summary>
	/// The source and the target of a comparison side by side, each chosen by a destination
	/// control.
	/// </summary>
	public class SourceTargetControl : UserControl
	{
		private readonly DestinationChooseControl sourceControl;
		private readonly DestinationChooseControl targetControl;

		public SourceTargetControl(StorageTypes types, IIocContainer container)
			: this(types, container, true, false)
		{
		}

		/// <param name="allowEditConnections">Whether the user may type and edit the connections.</param>
		/// <param name="isProjectsSupported">Whether a database project can be a side.</param>
		public SourceTargetControl(StorageTypes types, IIocContainer container, bool allowEditConnections, bool isProjectsSupported)
		{
			Container = container;
			AllowEditConnections = allowEditConnections;
			IsProjectsSupported = isProjectsSupported;
			TableLayoutPanel layout = new TableLayoutPanel { Name = "tlpSourceTarget", Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 1 };
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			layout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
			sourceControl = AddSide(layout, 0, "Source", "sourceDestination", types);
			targetControl = AddSide(layout, 1, "Target", "targetDestination", types);
			Controls.Add(layout);
		}

		public new IIocContainer Container { get; private set; }

		public bool AllowEditConnections { get; private set; }

		public bool IsProjectsSupported { get; private set; }

		/// <summary>
		/// True once the source or the target changed (so the tables are to be paired again);
		/// the page clears it.
		/// </summary>
		public bool MappingChanged { get; set; }

		/// <summary>
		/// Raised when the source or the target changes.
		/// </summary>
		public event EventHandler DestinationChanged;

		public IDestination SourceDestination
		{
			get { return sourceControl; }
		}

		public IDestination TargetDestination
		{
			get { return targetControl; }
		}

		/// <summary>
		/// Makes the control that chooses one side.
		/// </summary>
		protected virtual DestinationChooseControl CreateDestinationControl()
		{
			return new DestinationChooseControl(Container);
		}

		private DestinationChooseControl AddSide(TableLayoutPanel layout, int column, string caption, string name, StorageTypes types)
		{
			GroupBox group = new GroupBox { Text = caption, Dock = DockStyle.Fill };
			DestinationChooseControl control = CreateDestinationControl();
			control.Name = name;
			control.Dock = DockStyle.Fill;
			control.SupportedTypes = types;
			control.DestinationChanged += delegate
			{
				MappingChanged = true;
				DestinationChanged?.Invoke(this, EventArgs.Empty);
			};
			group.Controls.Add(control);
			layout.Controls.Add(group, column, 0);
			return control;
		}
	}
}
