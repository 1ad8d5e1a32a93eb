/*
 * A diagram action that saves the currently selected SQL Server execution plans into a single
 * .sqlplan file. The profiler control is resolved from the controller service once, and the user
 * picks a path. The plans are then merged: the first plan processed becomes the output document
 * and gets an XML declaration, and each later plan adds the first child of its BatchSequence to
 * the output's BatchSequence. Cancelling the dialog, a missing node, or any exception returns
 * false. True is returned only after the file is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Devart.Diagram;
using Devart.SytaTor.QueryProfiler;
using Devart.SytaTor.SqlServer.Profiler.Models;

namespace Devart.SytaTor
{
    internal class SaveExecutionPlanAction : Devart.Diagram.Action
    {

        private SqlServer.Profiler.SqlProfilerControl executionPlanProvider;

        public SaveExecutionPlanAction(ControllerService controllerService) : base(controllerService)
        {
            // Resolved once here. InternalExecute calls it without a null check, so the service
            // must be registered before the action is created.
            executionPlanProvider = controllerService.GetService<SqlServer.Profiler.SqlProfilerControl>();
        }

        public override string Name
        {
            get { return ProviderSR.SaveExecutionPlanCmdText; }
        }

        public override bool Enabled
        {
            get { return true; }
        }

        public override bool Visible
        {
            get { return true; }
        }

        protected override bool InternalExecute()
        {
            // The selection is read before the dialog opens. The enumeration itself runs only in
            // the loop below, after a path has been chosen.
            IEnumerable<ShowPlanXML> plans = executionPlanProvider.GetSelectedExecutionPlanXmls();
            string filePath;
            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = @"Execution Plan Files (*.sqlplan)|*.sqlplan";
                saveFileDialog.FileName = "Plan";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                filePath = saveFileDialog.FileName;
            }

            try
            {
                XmlDocument xmlDoc = null;
                // Distinct keeps the first of any equal plans, by the type's own equality, so
                // reversing first changes which copy stays and the order of the merge. For
                // example, a selection A, B, A, C becomes C, A, B, A and then C, A, B.
                foreach (ShowPlanXML eStatement in plans.Reverse().Distinct())
                {
                    XmlDocument statementDoc = new XmlDocument();
                    // With no resolver, parsing does not fetch external DTDs or entities.
                    statementDoc.XmlResolver = null;

                    statementDoc.LoadXml(eStatement.Xml);

                    if (xmlDoc == null)
                    {
                        // create the XML header, save it with the first xml
                        XmlNode docNode = statementDoc.CreateXmlDeclaration(@"1.0", @"UTF-16", null);
                        // Save writes the file with the encoding this declaration names.
                        XmlElement root = statementDoc.DocumentElement;
                        statementDoc.InsertBefore(docNode, root);
                        xmlDoc = statementDoc;
                    }
                    else
                    {
                        // extract batchSeq and merge 
                        XmlNode sourceBatchSeq = FindBatchSequence(statementDoc);
                        // An early false leaves nothing written, because Save has not been reached
                        // yet.
                        if (sourceBatchSeq == null)
                        {
                            return false;
                        }

                        // Only the first statement of each later plan's batch is copied; any
                        // further statements in that batch are not.
                        XmlNode stm = sourceBatchSeq.FirstChild;
                        if (stm == null)
                        {
                            return false;
                        }

                        XmlNode destBatchSeq = FindBatchSequence(xmlDoc);
                        if (destBatchSeq == null)
                        {
                            return false;
                        }

                        // ImportNode with deep set to true is needed because a node from another
                        // XmlDocument cannot be appended directly.
                        destBatchSeq.AppendChild(xmlDoc.ImportNode(stm, true));
                    }
                }

                // With an empty selection xmlDoc is still null here. The exception this throws is
                // caught below, so the result is false.
                xmlDoc.Save(filePath);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns null unless the root element is ShowPlanXML in the showplan namespace. Otherwise
        /// it returns the first BatchSequence element found anywhere in the document, or null if
        /// there is none.
        /// </summary>
        private XmlNode FindBatchSequence(XmlDocument document)
        {
            XmlNamespaceManager nsMgr = new XmlNamespaceManager(document.NameTable);
            // XPath needs the prefix bound to the namespace, because unprefixed names would only
            // match elements with no namespace.
            nsMgr.AddNamespace(@"plan", @"http://schemas.microsoft.com/sqlserver/2004/07/showplan");
            XmlNode showplanXml = document.SelectSingleNode(@"/plan:ShowPlanXML", nsMgr);
            if (showplanXml == null)
            {
                return null;
            }

            XmlNode batchSeq = showplanXml.SelectSingleNode(@"//plan:BatchSequence", nsMgr);
            if (batchSeq == null)
            {
                return null;
            }

            return batchSeq;
        }
    }
}
