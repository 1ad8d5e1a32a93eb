using System.ComponentModel;

namespace Devart.SytaTor.Documenter.ViewModel
{
	/// <summary>
	/// A node of the document's tree: the view model the provider's factory made for a model of
	/// the documentation tree.
	/// </summary>
	internal class TreeNodeViewModel
	{
		public TreeNodeViewModel(INotifyPropertyChanged viewModel)
		{
			ViewModel = viewModel;
		}

		public INotifyPropertyChanged ViewModel { get; private set; }

		/// <summary>
		/// The model shown (the view model is one).
		/// </summary>
		public IDocModel Model
		{
			get { return ViewModel as IDocModel; }
		}

		public string Text
		{
			get { return Model == null ? string.Empty : Model.DisplayName ?? Model.Name; }
		}

		/// <summary>
		/// True when the model is documented; a collection is always.
		/// </summary>
		public bool IsChecked
		{
			get
			{
				var includable = ViewModel as IIncludable;
				return Model is IDocModelCollection || includable == null || includable.Included;
			}
			set
			{
				var includable = ViewModel as IIncludable;
				if (includable != null && !(Model is IDocModelCollection))
					includable.Included = value;
			}
		}
	}
}
