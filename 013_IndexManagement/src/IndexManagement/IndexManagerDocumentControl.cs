/*
 * Hosts an IndexManagerView that fills a tool window acting as a document view. It reports nothing
 * to persist: Modified is always false, and both XML load and save throw NotSupportedException.
 */
using Devart.Shell;
using Devart.Shell.Controls;
using System;
using System.Xml;

namespace IndexManagement
{
    class IndexManagerDocumentControl : ToolWindowControl, IDocumentViewControl
    {
        private readonly IndexManagerView indexManagerView;

        private readonly IDocumentView documentView;

        public IndexManagerDocumentControl(IDocumentView documentView)
        {
            this.documentView = documentView;
            // The view is docked to fill the control, and the help keyword points at the index
            // document topic.
            indexManagerView = new IndexManagerView {Dock = System.Windows.Forms.DockStyle.Fill };
            Controls.Add(IndexManagerView);
            
            HelpKeyword = HelpKeywordRegistry.IndexDocumentKey;
        }

        public IndexManagerView IndexManagerView
        {
            get => indexManagerView;
        }

        public override string ShortcutContext
        {
            get => IndexManagerView.ShortcutContext;
        }

        public IDocumentView DocumentView
        {
            get => documentView;
        }

        public bool HasDataToSerialize => false;
        /// <summary>
        /// Assignments are ignored, so Modified can never change, and this class never raises
        /// ModifiedChanged.
        /// </summary>
        public bool Modified { get { return false; } set { } }
        public event EventHandler ModifiedChanged;

        /// <summary>
        /// Serialization is unsupported here, matching HasDataToSerialize being false.
        /// </summary>
        public void LoadFromXml(XmlReader xml)
        {
            throw new NotSupportedException();
        }

        public void SaveToXml(XmlWriter xml, bool seal = false)
        {
            throw new NotSupportedException();
        }
    }
}
