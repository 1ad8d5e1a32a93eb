/*
 * Holds the state behind the test manager view: the current test grid, the database tree roots,
 * and flags for whether any test is checked and whether a refresh is in progress. Each setter
 * raises PropertyChanged only on an actual change.
 */
using System.Collections.ObjectModel;
using Devart.SytaTor.TestSupport.SqlServer.UI.Models;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Models
{
    public class TestManagerModel : Model
    {
        private GridModel<TestViewModel> gridModel;
        /// <summary>
        /// Starts as an empty collection, and the setter turns null into a new empty one, so
        /// Databases is never null.
        /// </summary>
        private ObservableCollection<TreeNodeModel> _databases = new ObservableCollection<TreeNodeModel>();
        private bool hasChecked;
        private bool isRefreshing;

        /// <summary>
        /// Null until a grid is assigned. The comparison is by reference, so assigning the same
        /// instance again raises nothing.
        /// </summary>
        public GridModel<TestViewModel> GridModel {
            get { return gridModel; }
            set {
                if (gridModel != value) {
                    gridModel = value;
                    OnPropertyChanged("GridModel");
                }
            }
        }

        public ObservableCollection<TreeNodeModel> Databases {
            get { return _databases; }
            set {
                if (_databases != value) {
                    _databases = value ?? new ObservableCollection<TreeNodeModel>();
                    OnPropertyChanged("Databases");
                }
            }
        }

        public bool HasChecked {
            get { return hasChecked; }
            set {
                if (hasChecked != value) {
                    hasChecked = value;
                    OnPropertyChanged("HasChecked");
                }
            }
        }

        public bool IsRefreshing {
            get { return isRefreshing; }
            set {
                if (isRefreshing != value) {
                    isRefreshing = value;
                    OnPropertyChanged("IsRefreshing");
                }
            }
        }
    }
}
