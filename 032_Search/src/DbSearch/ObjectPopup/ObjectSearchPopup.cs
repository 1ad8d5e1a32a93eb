/*
 * Popup repository item that shows one of two tree views in a single popup container: tables for
 * data search and object types for every other mode. SwitchView must run before ActivateView,
 * GetDisplayText or opening the popup, because each of these uses the current view. Both views
 * close or cancel the owning editor's popup through HideSelect. When the popup closes, the
 * editor's value becomes the current view's text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Devart.SytaTor;
using Devart.SytaTor.SqlSearch.View;
using Devart.Shell;
using Devart.Shell.Common.Utils;
using DbSearch.Controls;
using DbSearch.ObjectTypes;
using DbSearch.Tables;

namespace DbSearch.ObjectPopup
{
  internal class ObjectSearchPopup: PopupContainerRepositoryItem
  {
    ObjectsTypeTreeView _objectsTypeView;
    TablesTreeView _tablesView;
    TypeViewBase _currentView;
    
    public ObjectSearchPopup()
    {
      InitializeComponent();
    }
    
    public void ActivateView()
    {
      _currentView.OnReady();
    }

    public void DeactivateView()
    {
      _currentView.OnLeave();
    }
    
    internal ObjectsTypeTreeView ObjectsTypeView
    {
      get { return _objectsTypeView; }
    }

    internal TablesTreeView TablesView
    {
      get { return _tablesView; }
    }
    
    public string GetDisplayText()
    {
      return _currentView.DisplayText;
    }

    public void SwitchView(ObjectSearchMode mode)
    {
      // The old view is removed first so the container holds only one view.
      if (_currentView != null)
        PopupControl.Controls.Remove(_currentView);
      
      // Any mode other than DataSearch picks the object-types view. Width follows the chosen
      // view's BestWidth, and height is reset to a scaled 450.
      _currentView = mode == ObjectSearchMode.DataSearch ? (TypeViewBase)_tablesView : (TypeViewBase)_objectsTypeView;
      PopupFormSize = new Size(_currentView.BestWidth, WinUtils.Scale(450));
      PopupControl.Controls.Add(_currentView);
    }

    void InitializeComponent()
    {
      _objectsTypeView = new ObjectsTypeTreeView();
      _objectsTypeView.Dock = DockStyle.Fill;
      _objectsTypeView.HideSelect += tableView_HideSelect;

      _tablesView = new TablesTreeView();
      _tablesView.Dock = DockStyle.Fill;
      _tablesView.HideSelect += tableView_HideSelect;
      
      PopupControl = new PopupContainerControl();
      PopupFormMinSize = new Size(WinUtils.Scale(230), WinUtils.Scale(350));
      PopupFormSize = new Size(WinUtils.Scale(300), WinUtils.Scale(450));

      ShowPopupCloseButton = false;

      QueryResultValue += repositoryItemPopupContainerEdit_QueryResultValue;
      QueryPopUp += repositoryItemPopupContainerEdit_QueryPopUp;

      CustomDisplayText += RepositoryItemPopupContainerEdit1CustomDisplayText;
    }
    
    void tableView_HideSelect(object sender, EventArgs<bool> e)
    {
      // True closes the popup and keeps the result, while false cancels it.
      if (e.Value)
        PopupControl.OwnerEdit.ClosePopup();
      else
        PopupControl.OwnerEdit.CancelPopup();
    }
    
    void RepositoryItemPopupContainerEdit1CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
    {
      if (e.Value == null)
        e.DisplayText = CommonServicesSR.SqlSearchObjectTypesString;
    }

    void repositoryItemPopupContainerEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Opening is refused when the editor is disabled or the view disallows it. Otherwise the
      // view refreshes its controls before it is shown.
      if (IsEditorEnabled() && _currentView.IsAllowed)
      {
        _currentView.UpdateControls();
      }
      else
        e.Cancel = true;
    }

    void repositoryItemPopupContainerEdit_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
    {
      _currentView.OnLeave();
      // The text is read after OnLeave has run on the view.
      e.Value = _currentView.DisplayText;
    }
  }
}
