using System;
using System.IO;
using System.Windows.Forms;
using Devart.SytaTor.UI.Presenters;

namespace Devart.SytaTor.SchemaTools.Wizards.ViewModels
{
	/// <summary>
	/// The connection step of the Execute Script wizard: the script file, and the database the
	/// script runs in (null: the database the script names), with the list of databases.
	/// </summary>
	public abstract class ExecuteScriptConnectionViewModelBase : IDisposable
	{
		protected ExecuteScriptConnectionViewModelBase(ExecuteScriptWizard wizard)
		{
			if (wizard == null)
			{
				throw new ArgumentNullException("wizard");
			}
			Wizard = wizard;
		}

		public ExecuteScriptWizard Wizard { get; private set; }

		public IDataConnectionSupport ConnectionSupport
		{
			get { return Wizard.ConnectionSupport; }
		}

		/// <summary>
		/// Gives the database names the step offers.
		/// </summary>
		public DatabaseComboBoxPresenter DatabaseComboBoxPresenter { get; set; }

		public string DatabaseName
		{
			get { return Wizard.Database; }
			set { Wizard.Database = value; }
		}

		public string FileName
		{
			get { return Wizard.FileName; }
			set { Wizard.FileName = value; }
		}

		/// <summary>
		/// True once there is a connection and the script file exists.
		/// </summary>
		public virtual bool CanContinue
		{
			get { return ConnectionSupport != null && !string.IsNullOrEmpty(FileName) && File.Exists(FileName); }
		}

		public virtual bool WarningVisible
		{
			get { return false; }
		}

		public virtual string WarningText
		{
			get { return null; }
		}

		/// <summary>
		/// Lets the step show and read the database as it means it (the binding of the database
		/// box to DatabaseName).
		/// </summary>
		public virtual void CustomizeDatabaseBinding(Binding databaseBinding)
		{
		}

		public virtual void Dispose()
		{
		}
	}
}
