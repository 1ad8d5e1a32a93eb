/*
 * Declares a test view bound to a model that raises change notifications: it exposes run requests,
 * opening of a single TestViewModel, and selection changes as sequences of TestViewModel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Devart.SytaTor.TestSupport.SqlServer.UI.Models;
using Devart.Shell;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Views
{
	public interface ITestView<TModel> where TModel : INotifyPropertyChanged
	{
		TModel DataSource { get; set; }

		event EventHandler RunChecked;
		event EventHandler RunSelected;
		event EventHandler<EventArgs<TestViewModel>> OpenTest;
		event EventHandler<EventArgs<IEnumerable<TestViewModel>>> SelectionChanged;
	}
}
