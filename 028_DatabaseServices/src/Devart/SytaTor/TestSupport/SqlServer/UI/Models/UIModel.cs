/*
 * Adds a selection flag shared by tree nodes and grid rows, notifying through the base
 * PropertyChanged only when the value changes.
 */
namespace Devart.SytaTor.TestSupport.SqlServer.UI.Models {
  public abstract class UIModel : Model {
    private bool _isSelected;

    public bool IsSelected {
      get { return _isSelected; }
      set {
        if (_isSelected != value) {
          _isSelected = value;
          OnPropertyChanged("IsSelected");
        }
      }
    }
  }
}
