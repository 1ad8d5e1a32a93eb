/*
 * Base for UI models: subclasses call OnPropertyChanged from their setters, and the event is
 * raised only when a handler is attached.
 */
using System.ComponentModel;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Models {
  public abstract class Model : INotifyPropertyChanged {
    #region INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(string property) {
      PropertyChanged?.Invoke(this,
        new PropertyChangedEventArgs(property));
    }

    #endregion
  }
}
