using System;
using System.ComponentModel;
using System.IO;
using Devart.Shell;
using Devart.Shell.Wizards;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// The wizard that synchronizes the objects of a comparison; its pages edit Options and call
	/// ChangeSequence when what they edit changes the synchronization script.
	/// </summary>
	/// <typeparam name="TComparisonObject">The type of the comparison's objects.</typeparam>
	public abstract class DatabaseSynchronizationWizard<TComparisonObject> : SytaTorWizard
		where TComparisonObject : class, IComparisonObject
	{
		protected DatabaseSynchronizationWizard(IIocContainer container)
			: base(container)
		{
		}

		/// <summary>
		/// The synchronization options.
		/// </summary>
		public IOptionGroup Options { get; set; }

		/// <summary>
		/// The synchronization the wizard runs (what its option rules are asked in).
		/// </summary>
		public abstract ISynchronizationRoutine SynchronizationRoutine { get; }

		/// <summary>
		/// The rules of the options (the options page's controller); null: the options as stored.
		/// </summary>
		public IOptionGroupController OptionsController { get; set; }

		public virtual IMetadataProvider SourceProvider
		{
			get { return SynchronizationRoutine != null ? SynchronizationRoutine.SourceProvider : null; }
		}

		public virtual IMetadataProvider TargetProvider
		{
			get { return SynchronizationRoutine != null ? SynchronizationRoutine.TargetProvider : null; }
		}

		/// <summary>
		/// True when the target is changed to match the source.
		/// </summary>
		public bool SourceToTargetDirection
		{
			get { return SynchronizationRoutine == null || SynchronizationRoutine.SourceToTargetDirection; }
		}

		/// <summary>
		/// The side the script changes.
		/// </summary>
		protected IMetadataProvider ChangedProvider
		{
			get { return SourceToTargetDirection ? TargetProvider : SourceProvider; }
		}

		/// <summary>
		/// The script the additional scripts page set for before or after the changes (place
		/// "Before" or "After"): the embedded text or the external file's text, after USE of the
		/// changed database when the page asks for it; null when none runs.
		/// </summary>
		protected string GetCustomScript(string place)
		{
			ExecuteCustomScriptType type = Options.GetValue<ExecuteCustomScriptType>("ExecuteCustomScriptType" + place);
			if ((type & ExecuteCustomScriptType.Before) != ExecuteCustomScriptType.Before)
			{
				return null;
			}
			string script = (type & ExecuteCustomScriptType.UseExternalScript) == ExecuteCustomScriptType.UseExternalScript
				? File.ReadAllText(Options.GetValue<string>("ExternalScript" + place))
				: Options.GetValue<string>("EmbeddedScript" + place);
			DatabaseMetadataProvider database = ChangedProvider as DatabaseMetadataProvider;
			if (database != null && Options.IsOptionSupported("IncludeStatementUSE" + place) && Options.GetValue<bool>("IncludeStatementUSE" + place))
			{
				script = "USE [" + database.SchemaName.Replace("]", "]]") + "]" + Environment.NewLine + "GO" + Environment.NewLine + script;
			}
			return script;
		}

		/// <summary>
		/// True when the pages changed something since the synchronization sequence was built.
		/// </summary>
		protected bool IsSequenceChanged { get; set; }

		/// <summary>
		/// A script saved to a file needs the file's name: without one the error is shown and the
		/// wizard stays on its pages.
		/// </summary>
		protected override bool PreExecute()
		{
			if (Options.GetValue<SynchronizeType>("SynchronizeType") != SynchronizeType.Sync && string.IsNullOrWhiteSpace(Options.GetValue<string>("SynchronizationFileName")))
			{
				ServiceManager.Messages.ShowError(Window, "Empty path name is not legal: enter the name of the file the script is saved to.");
				return false;
			}
			return base.PreExecute();
		}

		/// <summary>
		/// Writes the script (before script, changes, after script) to the file, or runs it on the
		/// changed database, as the options say: with the values OptionsController gives them (those
		/// their rows show), the stored ones kept.
		/// </summary>
		protected override void DoExecuteInternal()
		{
			ISynchronizationRoutine synchronization = SynchronizationRoutine;
			synchronization.Options = Options.Clone();
			foreach (PropertyDescriptor option in OptionsController != null ? TypeDescriptor.GetProperties(Options) : PropertyDescriptorCollection.Empty)
			{
				if (Options.IsOptionSupported(option.Name))
				{
					synchronization.Options.SetValue(option.Name, OptionsController.GetValue(synchronization, Options, option.Name));
				}
			}
			synchronization.BeforeScript = GetCustomScript("Before");
			synchronization.AfterScript = GetCustomScript("After");
			try
			{
				if (Options.GetValue<SynchronizeType>("SynchronizeType") == SynchronizeType.Sync)
				{
					synchronization.Execute();
				}
				else
				{
					synchronization.WriteScript(Options.GetValue<string>("SynchronizationFileName"));
				}
			}
			finally
			{
				synchronization.Options = Options;
			}
			wizardResult.State = WizardResultState.Successful;
			OnExecutionDone(new WizardExecutionDoneEventArgs(null, true));
		}

		/// <summary>
		/// Marks the synchronization sequence to be built again before it is used.
		/// </summary>
		public override void ChangeSequence()
		{
			IsSequenceChanged = true;
			base.ChangeSequence();
		}
	}
}
