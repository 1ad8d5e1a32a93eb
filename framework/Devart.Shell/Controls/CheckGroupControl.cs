/*
 * Puts a check box in the group box's caption and keeps every other child's Enabled equal to
 * Checked. It updates them when the box toggles, when a child is added and at EndInit.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;

namespace Devart.Shell.Controls
{
	/// <summary>
	/// A group box whose caption is a check box: the controls in the group are enabled while it
	/// is checked.
	/// </summary>
	public class CheckGroupControl : GroupBox, ISupportInitialize
	{
		private readonly CheckBox checkBox;
		private CheckStyles checkStyle = CheckStyles.Standard;

		public CheckGroupControl()
		{
			checkBox = new CheckBox { AutoSize = true, Left = 6, Top = 0, Name = "checkBox" };
			checkBox.CheckedChanged += delegate
			{
				UpdateChildren();
				OnCheckedChanged(EventArgs.Empty);
			};
			base.Controls.Add(checkBox);
			// Both Text accessors test for a null check box because calls can arrive before the
			// constructor body assigns it.
			UpdateChildren();
		}

		public event EventHandler CheckedChanged;

		public bool Checked
		{
			get { return checkBox.Checked; }
			set { checkBox.Checked = value; }
		}

		/// <summary>
		/// Whether the user can change the check box.
		/// </summary>
		public bool CheckEditEnabled
		{
			get { return checkBox.Enabled; }
			set { checkBox.Enabled = value; }
		}

		/// <summary>
		/// Only stored here; nothing in this class reads it.
		/// </summary>
		public CheckStyles CheckStyle
		{
			get { return checkStyle; }
			set { checkStyle = value; }
		}

		public override string Text
		{
			get { return checkBox == null ? base.Text : checkBox.Text; }
			set
			{
				// Before the check box exists the value is dropped rather than given to the base
				// class.
				if (checkBox != null)
				{
					checkBox.Text = value;
				}
			}
		}

		public void BeginInit()
		{
		}

		/// <summary>
		/// After the designer has added the children, this applies the check state to all of them
		/// at once.
		/// </summary>
		public void EndInit()
		{
			UpdateChildren();
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (checkBox != null && e.Control != checkBox)
			{
				e.Control.Enabled = checkBox.Checked;
				// Bringing the check box to the front keeps it above the new child, so the caption
				// stays visible and clickable.
				checkBox.BringToFront();
			}
		}

		protected virtual void OnCheckedChanged(EventArgs e)
		{
			EventHandler handler = CheckedChanged;
			if (handler != null)
			{
				handler(this, e);
			}
		}

		private void UpdateChildren()
		{
			foreach (Control control in base.Controls)
			{
				if (control != checkBox)
				{
					control.Enabled = checkBox.Checked;
				}
			}
		}
	}
}
