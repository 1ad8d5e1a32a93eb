/*
 * Wraps the label, version-history, transaction-detail, folder-entry and user-list calls of a
 * VaultConnection around the client and admin web services. Each method logs "started" when the
 * "connection" log class is enabled, calls CheckLoggedIn, forwards its arguments to _clientService
 * (or to _adminService for folder-import promotion), and logs "finished" in a finally block. All
 * methods except GetFolderChangesArchiveDelta turn a WebException into a plain Exception carrying
 * GetNoServerMessage text. Most absorb a SoapHeaderException and return their preset defaults,
 * while UpdateTxComment and GetTxDetail rethrow it and GetFolderChangesArchiveDelta instead
 * replaces VaultAuthException. The Begin methods hand back string query tokens of the kind the
 * fetch and End methods take.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using VaultClientNetLib.Resources;
using System.Reflection;
namespace VaultClientNetLib
{
    /// <summary>
    /// Connection methods to the vault server.
    /// </summary>
    public partial class VaultConnection
    {
        /// <summary>
        /// Ends a label query on the server by passing its token straight to
        /// _clientService.EndLabelQuery. The parameter is a plain string, the same type that
        /// BeginMergeBranchesHistoryQuery returns in strLabelQryToken.
        /// </summary>
        public void EndLabelQuery(string strQryToken)
        {
            // The method name is captured only when the "connection" log class is enabled on
            // entry. The finally block tests this same variable, so a "finished" line is written
            // exactly when a "started" line was, even if logging is switched while the call runs.
            // Every method below repeats this pattern.
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                // MethodBase.GetCurrentMethod uses reflection, so its cost is paid only when
                // logging is on.
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            // CheckLoggedIn runs before the try. Anything it throws reaches the caller without the
            // WebException translation and without a "finished" log line.
            CheckLoggedIn();
            try
            {
                _clientService.EndLabelQuery(strQryToken);
            }
            catch (System.Net.WebException x)
            {
                // Network failures become a plain Exception whose message comes from
                // GetNoServerMessage. The original WebException is not attached as an inner
                // exception.
                throw new Exception(GetNoServerMessage(x));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                // This runs after success, after the rethrown exception, and after an absorbed
                // SoapHeaderException alike.
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }
        }

        /// <summary>
        /// Fetch a version delta for label based on labelID.
        /// </summary>
        /// <param name="repID"> Vault Repository ID </param>
        /// <param name="labelID"> ID of Label to get (Label ID == Transaction ID) </param>
        /// <param name="currentPathToLabelItem"> path to LO </param>
        /// <param name="labelSubItemPath"> path to LI </param>
        /// <param name="rootID">rootID for LO and all it's LIs</param>
        public void GetLabelStructureByID(int repID, long labelID, string currentPathToLabelItem, string labelSubItemPath, out string[] discoveredSubItemPaths, out string[] discoveredObjSubItemPaths, out VaultLib.VaultDateTime dtLastModified, out VaultLib.VaultRepositoryDelta repositoryDelta, out VaultLib.VaultFileDelta fileDelta, out long rootID)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            // The out parameters get defaults before the try because the empty SoapHeaderException
            // catch lets the method return normally, and C# requires every out parameter to be
            // assigned on that path. The defaults are an empty date, null deltas and paths, and a
            // rootID of -1.
            dtLastModified = VaultLib.VaultDate.EmptyDate();
            repositoryDelta = null;
            fileDelta = null;
            discoveredSubItemPaths = discoveredObjSubItemPaths = null;
            rootID = -1;
            // A lookup by ID has no name to send, so a null local is passed by ref. Any name the
            // server writes back into it is dropped when the method returns.
            String labelName = null;

            try
            {
                // labelID is a value parameter here, so the ref hands the server a copy, and an ID
                // written back is not seen by the caller. Both structure lookups make this same
                // GetLabelStructure call and differ only in whether the caller supplies labelID or
                // labelName.
                _clientService.GetLabelStructure(repID, currentPathToLabelItem, ref labelID, ref labelName, labelSubItemPath, out discoveredSubItemPaths, out discoveredObjSubItemPaths, out rootID, out dtLastModified, out repositoryDelta, out fileDelta);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

        }

        /// <summary>
        /// Fetch a version delta for label based on labelName.
        /// </summary>
        /// <param name="repID"> Vault Repository ID </param>
        /// <param name="labelName"> Name of Label to get </param>
        /// <param name="currentPathToLabelItem"> path to LO </param>
        /// <param name="labelSubItemPath"> path to LI </param>
        /// <param name="rootID">rootID for LO and all it's LIs</param>
        public void GetLabelStructureByName(int repID, String labelName, ref long labelID, string currentPathToLabelItem, string labelSubItemPath, out string[] discoveredSubItemPaths, out string[] discoveredObjSubItemPaths, out VaultLib.VaultDateTime dtLastModified, out VaultLib.VaultRepositoryDelta repositoryDelta, out VaultLib.VaultFileDelta fileDelta, out long rootID)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            // These defaults follow the same out-parameter rule as in GetLabelStructureByID.
            dtLastModified = VaultLib.VaultDate.EmptyDate();
            repositoryDelta = null;
            fileDelta = null;
            discoveredSubItemPaths = discoveredObjSubItemPaths = null;
            rootID = -1;
            try
            {
                // Here labelID is the caller's own ref parameter, so an ID the server resolves
                // from labelName flows back to the caller. labelName is a value parameter, so a
                // name rewritten by the server is not returned.
                _clientService.GetLabelStructure(repID, currentPathToLabelItem, ref labelID, ref labelName, labelSubItemPath, out discoveredSubItemPaths, out discoveredObjSubItemPaths, out rootID, out dtLastModified, out repositoryDelta, out fileDelta);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }
        }


        /// <summary>
        /// Promote loose current version of files/folders in repository from an existing working folder
        /// </summary>
        /// <param name="nRepID"> Vault Repository ID </param>
        /// <param name="strItemPath"> path to item unlabeled items to be promoted </param>
        /// <param name="nLabelID"> unlabeled ID (i.e. same as transaction ID the ChangeSet that unlabeled items where last promoted in) </param>
        /// <param name="strLabelName"> "" -- not labelled version in vault </param>
        /// <param name="dtLastChange"> UTC / local time ofLast change in the repository in UTC time </param>
        /// <param name="vlpi"> VaultLabelPromotionItem array to promote.  </param>
        /// <param name="nIdxFailed"> index of the item that the first label failure occured </param>
        public int PromoteLabelItems(int nRepID, String strItemPath, long nLabelID, String strLabelName, ref VaultLib.VaultDateTime dtLastChange, VaultLib.VaultLabelPromotionItem[] vlpi, out int nIdxFailed, out string strRootPathConflict)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            // nIdxFailed starts at -1 and strRootPathConflict at null, which gives the out
            // parameters values on the path where a SoapHeaderException is absorbed.
            nIdxFailed = -1;
            strRootPathConflict = null;
            // rtn starts at 1, so an absorbed SoapHeaderException makes the method return 1
            // instead of a server result. GetFolderEntries documents the same pattern as zero for
            // success and non-zero for an error code.
            int rtn = 1;
            try
            {
                // dtLastChange travels by ref in both directions: the caller's value goes to the
                // server, and the server's value replaces it on return.
                rtn = _clientService.PromoteLabelItems(nRepID, strItemPath, nLabelID, strLabelName, vlpi, ref dtLastChange, out nIdxFailed, out strRootPathConflict);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            return rtn;
        }


        /// <summary>
        /// Promote loose current version of files/folders in repository from an existing working folder
        /// </summary>
        /// <param name="nRepID"> Vault Repository ID </param>
        /// <param name="strItemPath"> path to item unlabeled items to be promoted </param>
        /// <param name="nLabelID"> unlabeled ID (i.e. same as transaction ID the ChangeSet that unlabeled items where last promoted in) </param>
        /// <param name="strLabelName"> "" -- not labelled version in vault </param>
        /// <param name="labelDate"> UTC time of Label </param>
        /// <param name="dtLastChange"> UTC / local time ofLast change in the repository in UTC time </param>
        /// <param name="vlpi"> VaultLabelPromotionItem array to promote.  </param>
        /// <param name="nIdxFailed"> index of the item that the first label failure occured </param>
        public int ImportPromoteLabelItems(int nRepID, String strItemPath, long nLabelID, String strLabelName, VaultLib.VaultDateTime labelDate, ref VaultLib.VaultDateTime dtLastChange, VaultLib.VaultLabelPromotionItem[] vlpi, out int nIdxFailed)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            // This has the same defaults as PromoteLabelItems, but there is no root-path-conflict
            // output to reset.
            nIdxFailed = -1;
            int rtn = 1;
            try
            {
                // Unlike PromoteLabelItems, labelDate is sent to the server. Note that the service
                // takes vlpi before labelDate, while this method's own parameter list puts
                // labelDate first.
                rtn = _clientService.ImportPromoteLabelItems(nRepID, strItemPath, nLabelID, strLabelName, vlpi, labelDate, ref dtLastChange, out nIdxFailed);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            return rtn;
        }

        /// <summary>
        /// Promote loose current version of files/folders in repository from an existing working folder
        /// </summary>
        /// <param name="nRepID"> Vault Repository ID </param>
        /// <param name="strItemPath"> path to item unlabeled items to be promoted </param>
        /// <param name="nLabelID"> unlabeled ID (i.e. same as transaction ID the ChangeSet that unlabeled items where last promoted in) </param>
        /// <param name="strLabelName"> "" -- not labelled version in vault </param>
        /// <param name="dtLastChange"> UTC / local time ofLast change in the repository in UTC time </param>
        /// <param name="vlpi"> VaultLabelPromotionItem array to promote.  </param>
        /// <param name="nIdxFailed"> index of the item that the first label failure occured </param>
        public int PromoteLabelItemsForFolderImport(int nRepID, String strItemPath, long nLabelID, String strLabelName, ref VaultLib.VaultDateTime dtLastChange, VaultLib.VaultLabelPromotionItem[] vlpi, out int nIdxFailed, out string strRootPathConflict)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            nIdxFailed = -1;
            strRootPathConflict = null;
            int rtn = 1;
            try
            {
                // This is the only promotion call routed through _adminService rather than
                // _clientService. It uses the same argument list as PromoteLabelItems, so the same
                // defaults and the same return of 1 on an absorbed SoapHeaderException apply.
                rtn = _adminService.PromoteLabelItemsForFolderImport(nRepID, strItemPath, nLabelID, strLabelName, vlpi, ref dtLastChange, out nIdxFailed, out strRootPathConflict);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            return rtn;
        }


        /// <summary>
        /// Get the entries of a folder version in the repository.
        /// </summary>
        /// <param name="nRepID">ID of repository.</param>
        /// <param name="nObjID">ID of the folder object.</param>
        /// <param name="nObjVersion">Version of the folder object.</param>
        /// <param name="vfdFolder">Folder delta with its sorted entries on return.</param>
        /// <returns> Returns non-zero error code or zero for success.</returns>
        public int GetFolderEntries(int nRepID, long nObjID, long nObjVersion, out VaultLib.VaultFolderDelta vfdFolder)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            // A local receives the server's result so that vfdFolder can be assigned once, after
            // the finally block. When a SoapHeaderException is absorbed, the caller gets a null
            // vfdFolder and a return value of 1.
            VaultLib.VaultFolderDelta vfdTemp = null;
            int rtn = 1;
            try
            {
                rtn = _clientService.GetFolderEntries(nRepID, nObjID, nObjVersion, out vfdTemp);
                // The sort by file path is done here on the client after every fetch, and it is
                // skipped when the server returned no delta. Callers therefore get entries already
                // ordered by path.
                if (vfdTemp != null)
                    vfdTemp.SortAllDeltaSubItems(VaultLib.VaultFSObjectDelta.DeltaSortOrder.eSortByFilePath);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            vfdFolder = vfdTemp;
            return rtn;
        }


        /// <summary>
        /// Start a merge branch history query
        /// </summary>
        /// <param name="mbhqr"></param>
        /// <param name="nRowLimit"></param>
        /// <param name="nVersionRowsRetrieved"></param>
        /// <param name="strVersionQryToken"></param>
        /// <param name="nGenesisVersion"></param>
        /// <param name="nLabelsRowsRetrieved"></param>
        /// <param name="strLabelQryToken"></param>
        /// <param name="arMergeMarkers"></param>
        /// <returns>True if the server started the query successfully, otherwise false</returns>
        public bool BeginMergeBranchesHistoryQuery(VaultLib.VaultMergeBranchesHistoryQueryRequest mbhqr, long nRowLimit, out long nVersionRowsRetrieved, out string strVersionQryToken, out long nGenesisVersion, out long nLabelsRowsRetrieved, out string strLabelQryToken, out VaultLib.MergeMarker[] arMergeMarkers)
        {
            // fRtn stays false unless the service returns exactly 0. Any non-zero server code and
            // an absorbed SoapHeaderException both yield false.
            bool fRtn = false;
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            // The preset outputs are zero rows, a genesis version of 1, empty (not null) token
            // strings and null merge markers. Callers can pass these tokens on without a null
            // check.
            nVersionRowsRetrieved = nLabelsRowsRetrieved = 0;
            nGenesisVersion = 1;
            strVersionQryToken = strLabelQryToken = String.Empty;
            arMergeMarkers = null;

            try
            {
                // One server call opens two queries at once, one over versions and one over
                // labels. Each comes back with its own row count and token, so each has its own
                // token to close.
                if (_clientService.BeginMergeBranchesHistoryQuery(mbhqr, nRowLimit, out nVersionRowsRetrieved, out strVersionQryToken, out nGenesisVersion, out nLabelsRowsRetrieved, out strLabelQryToken, out arMergeMarkers) == 0)
                {
                    fRtn = true;
                }
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            return fRtn;
        }

        /// <summary>
        /// Opens a version history query for nRepID, filtered by hqr. The service takes nRepID
        /// before nRowLimit, the reverse of this method's parameter order. nRowsRetrieved and
        /// strQryToken are ref, so the caller must initialise them. Nothing here resets them if a
        /// SoapHeaderException is absorbed.
        /// </summary>
        public void VersionHistoryBegin(int nRowLimit, int nRepID, long nStartVersion, VaultLib.VaultHistoryQueryRequest hqr, ref int nRowsRetrieved, ref String strQryToken)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            try
            {
                _clientService.BeginVersionHistoryQuery(nRepID, nRowLimit, nStartVersion, hqr, ref nRowsRetrieved, ref strQryToken);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }
        }

        /// <summary>
        /// Opens a version history query described by a saved favorite rather than by a request
        /// object. hfav travels by ref, so the favorite returned by the service replaces the
        /// caller's. The row count and token behave as in VersionHistoryBegin.
        /// </summary>
        public void VersionHistoryFavoriteBegin(ref VaultLib.VaultHistoryFavorite hfav, int nRowLimit, int nRepID, long nStartVersion, ref int nRowsRetrieved, ref String strQryToken)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            try
            {
                _clientService.BeginVersionHistoryFavoriteQuery(ref hfav, nRepID, nRowLimit, nStartVersion, ref nRowsRetrieved, ref strQryToken);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }
        }

        /// <summary>
        /// Reads the rows from nStart to nEnd of an open query, identified by a token such as the
        /// one filled in by VersionHistoryBegin or VersionHistoryFavoriteBegin. The rows are
        /// returned into items, which is passed by ref, so the caller's array is replaced by
        /// whatever the service returns.
        /// </summary>
        public void VersionHistoryFetch(String strQryToken, int nStart, int nEnd, ref VaultLib.VaultTxHistoryItem[] items)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            try
            {
                _clientService.GetVersionHistoryQueryItems(strQryToken, nStart, nEnd, ref items);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }
        }

        /// <summary>
        /// Closes the version history query named by the token through EndVersionHistoryQuery, as
        /// the step after a Begin method and any VersionHistoryFetch calls.
        /// </summary>
        public void VersionHistoryEnd(String strQryToken)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            try
            {
                _clientService.EndVersionHistoryQuery(strQryToken);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }
        }

        public int GetFolderChangesArchiveDelta(VaultLib.VaultFolderChangesArchiveRequest reqBFCA, out VaultLib.VaultFolderDelta vfd)
        {
            // vfd is nulled first so that it is assigned on every path.
            vfd = null;
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            int iRet = 1;
            // This method catches neither WebException nor SoapHeaderException, so both reach the
            // caller unchanged. Only VaultAuthException is handled. iRet therefore holds either
            // the server's code or is never returned.
            try
            {
                iRet = _clientService.GetFolderChangesArchiveDelta(reqBFCA, out vfd);
            }
            catch (VaultLib.VaultAuthException)
            {
                // The authentication failure is replaced by an Exception carrying the localized
                // "AuthError" text from ExceptionStrings. The original exception is not kept as an
                // inner exception.
                throw new Exception(ExceptionStrings.GetString("AuthError"));
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            return iRet;
        }

        /// <summary>
        /// Replaces the comment stored for transaction nTxID and object version nObjverID. It
        /// returns nothing, so failure is reported only by exceptions, which is why the
        /// SoapHeaderException below is rethrown rather than absorbed.
        /// </summary>
        public void UpdateTxComment(int nRepID, long nTxID, long nObjverID, String newComment)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            try
            {
                _clientService.UpdateTxComment(nRepID, nTxID, nObjverID, newComment);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
                // A bare throw rethrows the original SoapHeaderException with its stack trace
                // intact, unlike the empty catches elsewhere in this class.
                throw;
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }
        }

        /// <summary>
        /// Changes a label's comment and returns the server's code. It returns 1 when a
        /// SoapHeaderException is absorbed.
        /// </summary>
        public int UpdateLabelComment(int nRepID, long nLabelID, String newComment)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            int rtn = 1;
            try
            {
                rtn = _clientService.UpdateLabelComment(nRepID, nLabelID, newComment);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            return rtn;
        }


        public void GetTxDetail(int nRepID, long nTxID, out int nTxUserID, out String strTxUserLogin,
            out String strChangeSetComment, out VaultLib.VaultTxDetailHistoryItem[] vtdhiItems)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            // Defaults of -1, empty strings and null items are set before CheckLoggedIn here,
            // unlike the other methods. C# still requires them, because the out parameters must be
            // assigned before the try.
            nTxUserID = -1;
            strTxUserLogin = strChangeSetComment = String.Empty;
            vtdhiItems = null;
            CheckLoggedIn();
            try
            {
                _clientService.GetTxItemDetail(nRepID, nTxID, out nTxUserID,
                                        out strTxUserLogin,
                                        out strChangeSetComment,
                                        out vtdhiItems);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
                // As in UpdateTxComment, the SoapHeaderException is rethrown, so callers never
                // receive the preset defaults as if they were a real result.
                throw;
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }
        }

        /// <summary>
        /// The caller's list is converted to an array for the service, and the returned array is
        /// converted back to a list.
        /// </summary>
        public void GetTxItemsForListTxIDs(int nRepID, List<long> listTxIDs, out List<VaultLib.VaultTxVersionInfo> listTxVersionInfos)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            VaultLib.VaultTxVersionInfo[] _arVaultTxVersionInfos = null;
            CheckLoggedIn();
            try
            {
                // A null listTxIDs makes ToArray throw a NullReferenceException, which none of the
                // catches below handle.
                _clientService.GetTxItemsForListTxIDs(nRepID, listTxIDs.ToArray(), out _arVaultTxVersionInfos);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            // listTxVersionInfos is never null. A null server result, including after an absorbed
            // SoapHeaderException, yields an empty list. For example, two IDs with a null reply
            // give a list with Count 0.
            if (_arVaultTxVersionInfos != null)
                listTxVersionInfos = new List<VaultLib.VaultTxVersionInfo>(_arVaultTxVersionInfos);
            else
                listTxVersionInfos = new List<VaultLib.VaultTxVersionInfo>();
        }


        /// <summary>
        /// The caller's array is passed by ref to the service, and whatever comes back replaces it.
        /// Nothing here resets it if a SoapHeaderException is absorbed.
        /// </summary>
        public void GetUserList(ref VaultLib.VaultUser[] vUserColl)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            try
            {
                _clientService.GetUserList(ref vUserColl);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }
        }

        public void GetShelveSetUserList(int nRepID, out VaultLib.VaultUser[] vUserColl)
        {
            // The service takes a ref argument, which C# requires to be definitely assigned, so
            // the out parameter is nulled first. This also gives it a value when a
            // SoapHeaderException is absorbed.
            vUserColl = null;
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            CheckLoggedIn();
            try
            {
                _clientService.GetShelveSetUserList(nRepID, ref vUserColl);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }
        }

        /// <summary>
        /// Creates and Attaches a new label to current (or nLabelID) ChangeSet
        /// </summary>
        /// <param name="nRepID"> Vault Repository ID </param>
        /// <param name="vLabel"> VaultLabelItem label item to be created. </param>
        public int AddLabel(int nRepID, ref VaultLib.VaultLabelItem vLabel)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            // rtn starts at 1, which is what the caller gets if a SoapHeaderException is absorbed.
            int rtn = 1;
            CheckLoggedIn();
            try
            {
                // IsImportLabel is forced to false on the caller's label object before sending,
                // overwriting any value the caller set. The server-updated label comes back
                // through the ref parameter.
                vLabel.IsImportLabel = false;
                rtn = _clientService.AddLabel(nRepID, ref vLabel);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            return rtn;
        }

        /// <summary>
        /// Creates and Attaches a new label to current (or nLabelID) ChangeSet
        /// </summary>
        /// <param name="nRepID"> Vault Repository ID </param>
        /// <param name="vLabel"> VaultLabelItem label item to be created. </param>
        /// <param name="nUserID"> User ID id of FS / LO to be used on Import labels. </param>
        public int AddLabelImport(int nRepID, ref VaultLib.VaultLabelItem vLabel, int nUserID)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            // As in AddLabel, 1 is returned if a SoapHeaderException is absorbed.
            int rtn = 1;
            CheckLoggedIn();
            try
            {
                // This is the import counterpart of AddLabel. It forces IsImportLabel to true and
                // passes nUserID on to the service.
                vLabel.IsImportLabel = true;
                rtn = _clientService.AddLabelImport(nRepID, ref vLabel, nUserID);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            return rtn;
        }

        /// <summary>
        /// Copy a label, and relabeled other Versions/Folders within the label.
        /// </summary>
        /// <param name="nRepID"> Vault Repository ID </param>
        /// <param name="strSrcLabelName"> Name of Source Label </param>
        /// <param name="strLabelSubPath"> subPath to labelled items </param>
        /// <param name="vLabel"> VaultLabelItem label item to be created. </param>
        public int CopyLabel(int nRepID, String strSrcLabelName, String strLabelSubPath, ref VaultLib.VaultLabelItem vLabel)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            // The return value defaults to 1, as in the other label methods.
            int rtn = 1;
            CheckLoggedIn();
            try
            {
                // The copy is named by vLabel, the source label by strSrcLabelName and the
                // labelled subtree by strLabelSubPath. IsImportLabel is forced to false, as in
                // AddLabel.
                vLabel.IsImportLabel = false;
                rtn = _clientService.CopyLabel(nRepID, strSrcLabelName, strLabelSubPath, ref vLabel);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));

            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            return rtn;
        }

        /// <summary>
        /// Delete a label, along with labels in the LOs subtree
        /// </summary>
        /// <param name="nRepID"> Vault Repository ID </param>
        /// <param name="nLabelID"> ID of Label to delete </param>
        /// <param name="currentPathToLabelItem"> path to LO </param>
        public int DeleteLabel(int nRepID, long nLabelID, string currentPathToLabelItem)
        {
            String strFunctionName = null;
            if (VaultLib.SimpleLogger.Log.IsClassEnabled("connection"))
            {
                strFunctionName = MethodBase.GetCurrentMethod().Name;
                VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} started.", strFunctionName);
            }
            // rtn starts at 1, so 1 is returned if a SoapHeaderException is absorbed.
            int rtn = 1;
            CheckLoggedIn();
            try
            {
                // The label is removed by ID together with its item path. The server's code is
                // returned unchanged.
                rtn = _clientService.DeleteLabel(nRepID, nLabelID, currentPathToLabelItem);
            }
            catch (System.Net.WebException e)
            {
                throw new Exception(GetNoServerMessage(e));
            }
            catch (System.Web.Services.Protocols.SoapHeaderException)
            {
            }
            finally
            {
                if (strFunctionName != null)
                    VaultLib.SimpleLogger.Log.WriteLine("connection", "{0} finished.", strFunctionName);
            }

            return rtn;
        }
    }
}
