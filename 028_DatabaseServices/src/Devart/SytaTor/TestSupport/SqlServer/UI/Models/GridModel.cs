/*
 * A BindingList that also raises PropertyChanged for its own properties, so subclasses can expose
 * observable totals beside the list-change events.
 */
using System.ComponentModel;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Models {
  public class GridModel<T> : BindingList<T>, INotifyPropertyChanged {
    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string property) {
      PropertyChanged?.Invoke(this,
        new PropertyChangedEventArgs(property));
    }

    #endregion
  }
}
