using System;
using Devart.Shell;
using Devart.SytaTor.Wizards;

namespace Devart.SytaTor.Compare.Wizards
{
	/// <summary>
	/// How StartMapping treats the pairs shown before.
	/// </summary>
	public enum ResetMapType
	{
		/// <summary>
		/// Every pair is shown afresh, included.
		/// </summary>
		Reset,

		/// <summary>
		/// A pair the user excluded stays excluded.
		/// </summary>
		NoReset
	}

	/// <summary>
	/// Makes the table pairs of a data comparison's mapping page (DataComparison.MapTables) and
	/// keeps the page's tool bar up to date.
	/// </summary>
	public class DataComparisonMappingPageController : IDisposable
	{
		private bool mapping;

		public DataComparisonMappingPageController(IIocContainer container)
		{
			Container = container;
		}

		protected IIocContainer Container { get; private set; }

		/// <summary>
		/// The comparison whose tables are paired.
		/// </summary>
		public DataComparison Comparison { get; private set; }

		public SytaTorWizard ComparisonWizard { get; private set; }

		public DataComparisonMappingPage Page { get; private set; }

		protected IMessagesService MessageService { get; private set; }

		public virtual void Initialize(SytaTorWizard wizard, DatabaseComparisonMappingPage page, DataComparison comparison, IMessagesService messageService)
		{
			ComparisonWizard = wizard;
			Page = (DataComparisonMappingPage)page;
			Comparison = comparison;
			MessageService = messageService;
			Page.RefreshClicked += OnRefreshClicked;
			Page.SelectionChanged += OnSelectionChanged;
		}

		/// <summary>
		/// Pairs the tables of the comparison's sides and shows the pairs; the sides' tables are
		/// read again (describe) on each call.
		/// </summary>
		public void StartMapping(bool describe, ResetMapType resetType)
		{
			if (mapping)
			{
				return;
			}
			mapping = true;
			try
			{
				Page.ShowPairs(Comparison.MapTables(), resetType == ResetMapType.NoReset);
				DataComparisonWizard dataWizard = ComparisonWizard as DataComparisonWizard;
				if (dataWizard != null)
				{
					dataWizard.Controller.CompareOperations &= ~CompareOperationType.GenerateXmlMappings;
				}
			}
			finally
			{
				mapping = false;
			}
			UpdateToolbar();
		}

		/// <summary>
		/// Unmap applies to the focused pair, the others while the comparison does not run.
		/// </summary>
		protected virtual void UpdateToolbar()
		{
			Page.EnableToolBarButton("biRefresh", !Comparison.IsRunning);
			Page.EnableToolBarButton("biUnmap", !Comparison.IsRunning && Page.SelectedComparisonObject != null);
		}

		/// <summary>
		/// A form of the container (a dialog of the page).
		/// </summary>
		protected T CreateForm<T>()
		{
			return Container.Resolve<T>();
		}

		private void OnRefreshClicked(object sender, EventArgs e)
		{
			StartMapping(true, ResetMapType.NoReset);
		}

		private void OnSelectionChanged(object sender, EventArgs e)
		{
			UpdateToolbar();
		}

		public void Dispose()
		{
			Dispose(true);
		}

		public virtual void Dispose(bool disposing)
		{
			if (disposing && Page != null)
			{
				Page.RefreshClicked -= OnRefreshClicked;
				Page.SelectionChanged -= OnSelectionChanged;
			}
		}
	}
}
