/*
 * Event argument types that views pass to their handlers. RenameEventArgs pairs a tree node model
 * with a proposed new name, and CheckedEventArgs carries a new check state. Two subclasses add the
 * tree node model or test view model whose state is changing.
 */
using System.ComponentModel;
using Devart.SytaTor.TestSupport.SqlServer.UI.Models;

namespace Devart.SytaTor.TestSupport.SqlServer.UI.Views
{
    /// <summary>
    /// Inherits the Cancel flag from CancelEventArgs, which starts as false.
    /// </summary>
    public class RenameEventArgs : CancelEventArgs
    {
        private string newName;
        public string NewName
        {
            get { return newName; }
            set { newName = value; }
        }

        private TreeNodeModel model;
        public TreeNodeModel Model
        {
            get { return model; }
            set { model = value; }
        }
    }

    public class CheckedEventArgs : System.EventArgs
    {
        private bool newCheckState;
        public bool NewCheckState
        {
            get { return newCheckState; }
            set { newCheckState = value; }
        }
    }

    public class TestNodeCheckedEventArgs : CheckedEventArgs
    {
        private TreeNodeModel model;
        public TreeNodeModel Model
        {
            get { return model; }
            set { model = value; }
        }
    }

    public class TestCheckedEventArgs : CheckedEventArgs
    {
        private TestViewModel model;
        public TestViewModel Model
        {
            get { return model; }
            set { model = value; }
        }
    }
}
