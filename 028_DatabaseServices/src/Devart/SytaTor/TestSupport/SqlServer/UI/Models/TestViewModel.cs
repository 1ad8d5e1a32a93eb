/*
 * Wraps a database object model as a grid row. The name is taken once, at construction, from
 * ObjectExplorerRefresher.GetTestNameWithoutPrefix, while Class reads the parent's name on each
 * access. IsChecked is the row's selection flag and notifies on change.
 */
using DatabaseServices;
using Devart.SytaTor;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Models {
  public class TestViewModel : UIModel {
    private IDbObjectModel _model;
    private string _name;
    private bool _isChecked;

    public TestViewModel(IDbObjectModel model) {
      _model = model;
      _name = ObjectExplorerRefresher.GetTestNameWithoutPrefix(model);
    }

    public string Name {
      get { return _name; }
    }

    public string Class {
      get { return _model.Parent.Name; }
    }

    public IDbObjectModel Model {
      get { return _model; }
    }

    public bool IsChecked {
      get { return _isChecked; }
      set {
        if (_isChecked != value) {
          _isChecked = value;
          OnPropertyChanged("IsChecked");
        }
      }
    }
  }
}
