/*
 * Builds a fixed-size dialog from a TrialDialogViewModel's values, read once in the constructor,
 * with no later refresh of the controls. The view model gets the window through SetDialogView
 * before any of its values are read. Each click fetches its command from the view model at click
 * time and hands it to Run, which skips a null command or one that cannot execute. Closing the
 * window with DialogResult None or Cancel also runs the Close command.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Input;

namespace App.Trial
{
	// Devart.Shell has an ICommand of its own (the shell's menu commands); this file means WPF's.
	using ICommand = System.Windows.Input.ICommand;

	/// <summary>
	/// The trial dialog: shows the snapshot of a TrialDialogViewModel (days left in their colour,
	/// the days used of the total, or the expired text) and runs its commands from the Learn
	/// more link and the Continue and Close buttons. Closing the window runs the Close command.
	/// </summary>
	internal class TrialWindow : Form
	{
		private readonly TrialDialogViewModel viewModel;

		public TrialWindow(TrialDialogViewModel viewModel)
		{
			this.viewModel = viewModel;
			viewModel.SetDialogView(this);
			Text = string.Empty;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterScreen;
			ClientSize = new Size(420, 230);

			PictureBox image = new PictureBox();
			image.Name = "productImage";
			image.Location = new Point(12, 12);
			image.Size = new Size(64, 64);
			image.SizeMode = PictureBoxSizeMode.Zoom;
			image.Image = viewModel.GetProductImage();
			Controls.Add(image);

			Label daysLeft = new Label();
			daysLeft.Name = "daysLeft";
			daysLeft.Location = new Point(90, 12);
			daysLeft.AutoSize = true;
			daysLeft.Font = new Font(Font.FontFamily, 20f, FontStyle.Bold);
			daysLeft.Text = viewModel.DaysLeft;
			daysLeft.ForeColor = viewModel.DaysColor;
			daysLeft.Visible = viewModel.DaysVisible;
			Controls.Add(daysLeft);

			ProgressBar days = new ProgressBar();
			days.Name = "days";
			days.Location = new Point(90, 60);
			days.Size = new Size(318, 16);
			// A total of zero or less still gives the bar a maximum of 1.
			days.Maximum = Math.Max(1, viewModel.DaysTotal);
			// Setting Value outside Minimum..Maximum throws, so the current day is clamped: with
			// 30 days total, 35 shows as 30 and -2 as 0.
			days.Value = Math.Max(0, Math.Min(days.Maximum, viewModel.DaysCurrent));
			days.Visible = viewModel.DaysVisible;
			Controls.Add(days);

			Label expired = new Label();
			expired.Name = "trialExpired";
			// The expired text shares the days label's spot; the view model's visibility flags
			// decide which of them shows.
			expired.Location = new Point(90, 12);
			expired.Size = new Size(318, 64);
			expired.Text = viewModel.TrialExpiredText;
			expired.Visible = viewModel.TrialExpiredVisible;
			Controls.Add(expired);

			Label note = new Label();
			note.Name = "expirationNote";
			note.Location = new Point(12, 92);
			note.Size = new Size(396, 40);
			note.Text = viewModel.GetExpirationNote();
			Controls.Add(note);

			LinkLabel learnMore = new LinkLabel();
			learnMore.Name = "learnMore";
			learnMore.Location = new Point(12, 140);
			learnMore.AutoSize = true;
			// The link gets a caption only when the command is an OpenUrlCommand; any other
			// command leaves the link text empty.
			SetLinkCaption(learnMore, viewModel.GetLearnMoreCommand());
			learnMore.LinkClicked += delegate { Run(viewModel.GetLearnMoreCommand()); };
			Controls.Add(learnMore);

			Button continueButton = new Button();
			continueButton.Name = "continueButton";
			continueButton.Location = new Point(216, 190);
			continueButton.Size = new Size(110, 28);
			continueButton.Text = viewModel.ContinueButtonText;
			continueButton.Click += delegate { Run(viewModel.GetContinueCommand()); };
			Controls.Add(continueButton);

			Button closeButton = new Button();
			closeButton.Name = "closeButton";
			closeButton.Location = new Point(332, 190);
			closeButton.Size = new Size(76, 28);
			closeButton.Text = "Close";
			closeButton.Click += delegate { Run(viewModel.GetCloseCommand()); };
			Controls.Add(closeButton);

			// Pressing Enter runs the Continue command.
			AcceptButton = continueButton;
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Closing the window by its frame is the Close button.
			if (DialogResult == DialogResult.None || DialogResult == DialogResult.Cancel)
			{
				Run(viewModel.GetCloseCommand());
			}
			base.OnFormClosing(e);
		}

		private static void SetLinkCaption(LinkLabel link, ICommand command)
		{
			// The cast yields null for a null command and for any other command type.
			Devart.Shell.Common.OpenUrlCommand openUrl = command as Devart.Shell.Common.OpenUrlCommand;
			link.Text = openUrl != null ? openUrl.Caption : string.Empty;
		}

		private static void Run(ICommand command)
		{
			// An OpenUrlCommand with an empty address answers false here, so clicking it does
			// nothing.
			if (command != null && command.CanExecute(null))
			{
				command.Execute(null);
			}
		}
	}
}
