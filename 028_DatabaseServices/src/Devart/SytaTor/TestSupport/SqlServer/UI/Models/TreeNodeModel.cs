/*
 * A node of the database tree, either a database or a child of one, wrapping a database object
 * model. Its checked state is derived from two counters, CheckedCount and TestsCount. Their
 * setters compare IsChecked and HasChecked before and after a change and raise those notifications
 * only when a derived value flips. Database nodes carry a tSQLt version-compatibility flag, set
 * from the model's version at construction and again through UpdateVersion, while other nodes
 * always report compatible. Database and Class give the names that locate the node, reading the
 * parent when the node is not a database.
 */
using System;
using System.Collections.ObjectModel;
using DatabaseServices;
using Devart.SytaTor;
using Devart.SytaTor.Data.Interfaces;
using Devart.SytaTor.TestSupport.SqlServer.UI.Models;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Models {
  public class TreeNodeModel : UIModel {
    private ObservableCollection<TreeNodeModel> _classes;
    private bool isExpanded;
    /// <summary>
    /// -1 means not counted yet; with CheckedCount at 0 this keeps IsChecked false.
    /// </summary>
    private int _testsCount = -1;
    private bool versionCompatible;
    private int checkedCount;
    private IDbObjectModel model;
    private GridModel<TestViewModel> gridModel;

    public TreeNodeModel(IDbObjectModel model) {
      Model = model;

      UpdateVersion();
    }

    public IDbObjectModel Model {
      get { return model; }
      private set { model = value; }
    }

    public bool IsExpanded {
      get { return isExpanded; }
      set {
        if (isExpanded != value) {
          isExpanded = value;
          OnPropertyChanged("IsExpanded");
        }
      }
    }

    public int CheckedCount {
      get { return checkedCount; }
      set {
        if (checkedCount != value) {
          // The derived values are read before the change so their notifications fire only when
          // they flip. For example, going from 0 to 1 checked out of 3 raises HasChecked but not
          // IsChecked.
          var oldIsChecked = IsChecked;
          var oldHasChecked = HasChecked;

          checkedCount = value;
          OnPropertyChanged("CheckedCount");

          if (oldIsChecked != IsChecked) {
            OnPropertyChanged("IsChecked");
          }
          if (HasChecked != oldHasChecked) {
            OnPropertyChanged("HasChecked");
          }
        }
      }
    }

    public int TestsCount {
      get { return _testsCount; }
      set {
        if (_testsCount != value) {
          var oldIsChecked = IsChecked;
          var oldHasChecked = HasChecked;

          // With 2 of 2 checked, raising TestsCount to 3 clears IsChecked and raises its
          // notification, while HasChecked stays true.
          _testsCount = value;
          OnPropertyChanged("TestsCount");

          if (oldIsChecked != IsChecked) {
            OnPropertyChanged("IsChecked");
          }
          if (HasChecked != oldHasChecked) {
            OnPropertyChanged("HasChecked");
          }
        }
      }
    }

    public bool HasChecked {
      get { return CheckedCount > 0; }
    }

    public bool IsChecked {
      // True only when all tests are checked and there is at least one: 0 of 0 is not checked,
      // while 3 of 3 is.
      get { return CheckedCount == TestsCount && CheckedCount > 0; }
    }

    public bool IsDatabase {
      get { return Model.Type == DbObjectType.Database; }
    }

    public bool IsVersionCompatible {
      // Only database nodes use the stored flag; other nodes report compatible regardless of it.
      // The setter still stores the value and notifies for any node type.
      get { return Model.Type != DbObjectType.Database || versionCompatible; }
      set {
        if (versionCompatible != value) {
          versionCompatible = value;
          OnPropertyChanged("IsVersionCompatible");
        }
      }
    }

    public ObservableCollection<TreeNodeModel> Classes {
      get { return _classes; }
      set {
        if (_classes != value) {
          _classes = value;
          OnPropertyChanged("Classes");
        }
      }
    }

    public GridModel<TestViewModel> GridModel {
      get { return this.gridModel; }
      set { this.gridModel = value; }
    }

    public IDataConnectionSupport Support {
      // Resolved from the model's location on each access, not cached.
      get { return this.Model.Location.FindConnectionSupport(); }
    }

    public string Database {
      // For a non-database node the name comes from the parent model, so such a model must have
      // its database as Parent.
      get { return IsDatabase ? Model.Name : Model.Parent.Name; }
    }

    public string Class {
      get { return IsDatabase ? string.Empty : Model.Name; }
    }

    public string Name {
      get { return Model.Name; }
      set {
        // Writes through to the wrapped model, so the rename is seen by everything that shares
        // that model.
        if (Name != value) {
          Model.Name = value;
          OnPropertyChanged("Name");
        }
      }
    }

    public void UpdateVersion() {
      if (IsDatabase) {
        // The cast requires a Database model to be a FrameworkInfo; ScriptLoader.SupportsVersion
        // decides compatibility from its TsqltVersion.
        IsVersionCompatible = ScriptLoader.SupportsVersion(((FrameworkInfo)Model).TsqltVersion);
      }
    }
  }
}
