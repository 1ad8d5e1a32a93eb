/*
 * Client-side SOAP proxy methods for shelveset management (delete, list, rename, details, start of
 * shelved-file download), external items (properties, history, start of external-file download),
 * integration listing, merge-marker saving and find-in-files by folder. Each remote operation is
 * exposed in up to three forms: a blocking call through Invoke, a Begin/End pair through
 * BeginInvoke and EndInvoke, and an event-based Async call through InvokeAsync whose completion is
 * routed through a lazily created SendOrPostCallback field to a private On...Completed handler
 * that raises the matching completed event. In every shown call the response array carries the int
 * return value at index 0, followed by ref and out values in declaration order. The SoapHeader
 * attribute on each blocking method makes the protocol attach the VaultAuthValue header, and the
 * other forms reach the same method metadata by passing the same operation name string.
 */
namespace VaultClientNetLib.ClientService {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/DeleteShelveSet", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteShelveSet(int userid, int repid, string strShelveSetName) {
            // Blocking round trip: the arguments are serialized in this exact order as the wrapped
            // request, and the call waits for the response; a SOAP fault from the server surfaces
            // as an exception from Invoke instead of a return value.
            object[] results = this.Invoke("DeleteShelveSet", new object[] {
                        userid,
                        repid,
                        strShelveSetName});
            // Index 0 holds the operation's int return value; the unboxing cast only succeeds when
            // the deserialized value is exactly an int.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteShelveSet(int userid, int repid, string strShelveSetName, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking and returns at once; the callback runs when
            // the response arrives, and the caller must pass the returned IAsyncResult to
            // EndDeleteShelveSet to get the result or any error.
            return this.BeginInvoke("DeleteShelveSet", new object[] {
                        userid,
                        repid,
                        strShelveSetName}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndDeleteShelveSet(System.IAsyncResult asyncResult) {
            // EndInvoke waits if the call is still running, then either returns the response array
            // or rethrows the failure from the asynchronous request.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void DeleteShelveSetAsync(int userid, int repid, string strShelveSetName) {
            // Convenience overload that passes a null user state, so a completion handler cannot
            // tell this call apart from other pending DeleteShelveSet calls by state.
            this.DeleteShelveSetAsync(userid, repid, strShelveSetName, null);
        }
        
        /// <remarks/>
        public void DeleteShelveSetAsync(int userid, int repid, string strShelveSetName, object userState) {
            // The callback delegate is built on first use and then reused by every later
            // DeleteShelveSetAsync call on this instance.
            if ((this.DeleteShelveSetOperationCompleted == null)) {
                this.DeleteShelveSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteShelveSetOperationCompleted);
            }
            // Returns immediately; when the request finishes, InvokeAsync calls the stored
            // callback with an InvokeCompletedEventArgs that carries results, error, cancellation
            // flag and the given user state.
            this.InvokeAsync("DeleteShelveSet", new object[] {
                        userid,
                        repid,
                        strShelveSetName}, this.DeleteShelveSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion target for DeleteShelveSetAsync; it turns the generic completion data into
        /// the operation's own event arguments and raises the event.
        /// </summary>
        private void OnDeleteShelveSetOperationCompleted(object arg) {
            // With no subscriber attached, the completion is dropped, including any error, so
            // callers of the Async form must subscribe before starting the call.
            if ((this.deleteShelveSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are passed through unchanged; reading
                // the typed result from the event arguments is left to
                // DeleteShelveSetCompletedEventArgs.
                this.deleteShelveSetCompleted(this, new DeleteShelveSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetShelveSetList", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetShelveSetList(int userid, int repid, ref VaultLib.ShelvesetSummary[] ssSummaries) {
            // The array is sent in the request even though it is also an output, because it is a
            // ref parameter; the response then supplies the replacement.
            object[] results = this.Invoke("GetShelveSetList", new object[] {
                        userid,
                        repid,
                        ssSummaries});
            // Index 1 holds the returned summaries and overwrites whatever array the caller passed
            // in, so the caller's original reference is no longer seen after the call.
            ssSummaries = ((VaultLib.ShelvesetSummary[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetShelveSetList(int userid, int repid, VaultLib.ShelvesetSummary[] ssSummaries, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes the array by value; the returned summaries only become
            // available through the out parameter of EndGetShelveSetList.
            return this.BeginInvoke("GetShelveSetList", new object[] {
                        userid,
                        repid,
                        ssSummaries}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetShelveSetList(System.IAsyncResult asyncResult, out VaultLib.ShelvesetSummary[] ssSummaries) {
            // Must receive the IAsyncResult from BeginGetShelveSetList; EndInvoke blocks until the
            // response is in or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            // Same layout as the blocking form: index 1 is the summaries array, index 0 the status
            // code.
            ssSummaries = ((VaultLib.ShelvesetSummary[])(results[1]));
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void GetShelveSetListAsync(int userid, int repid, VaultLib.ShelvesetSummary[] ssSummaries) {
            // Forwards with a null user state to the overload that stores the completion callback.
            this.GetShelveSetListAsync(userid, repid, ssSummaries, null);
        }
        
        /// <remarks/>
        public void GetShelveSetListAsync(int userid, int repid, VaultLib.ShelvesetSummary[] ssSummaries, object userState) {
            // Lazily created once per instance and shared by all GetShelveSetListAsync calls.
            if ((this.GetShelveSetListOperationCompleted == null)) {
                this.GetShelveSetListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetShelveSetListOperationCompleted);
            }
            // The summaries array is still sent as the third request value; the server's output
            // only reaches the caller through the completed event arguments.
            this.InvokeAsync("GetShelveSetList", new object[] {
                        userid,
                        repid,
                        ssSummaries}, this.GetShelveSetListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when a GetShelveSetListAsync request finishes and raises the completed event with
        /// typed arguments built from the raw completion data.
        /// </summary>
        private void OnGetShelveSetListOperationCompleted(object arg) {
            // If nothing subscribed to the completed event, the result and any error are discarded
            // here.
            if ((this.getShelveSetListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getShelveSetListCompleted(this, new GetShelveSetListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/RenameShelveSet", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int RenameShelveSet(int userid, int repid, string strShelveSetName, string strNewName, ref VaultLib.ShelvesetSummary ssSummary) {
            // Five request values in order: user, repository, current name, new name and the
            // summary object, the last one sent because it is a ref parameter.
            object[] results = this.Invoke("RenameShelveSet", new object[] {
                        userid,
                        repid,
                        strShelveSetName,
                        strNewName,
                        ssSummary});
            // The response summary at index 1 replaces the caller's object; for a response of the
            // form {status, summary} the caller ends with that summary and status as the return
            // value.
            ssSummary = ((VaultLib.ShelvesetSummary)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRenameShelveSet(int userid, int repid, string strShelveSetName, string strNewName, VaultLib.ShelvesetSummary ssSummary, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form of the rename; the summary is passed by value and the updated one
            // is read back through EndRenameShelveSet.
            return this.BeginInvoke("RenameShelveSet", new object[] {
                        userid,
                        repid,
                        strShelveSetName,
                        strNewName,
                        ssSummary}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndRenameShelveSet(System.IAsyncResult asyncResult, out VaultLib.ShelvesetSummary ssSummary) {
            // Blocks until the rename request started by BeginRenameShelveSet completes, or
            // rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            // Index 1 is the updated summary, matching the blocking method's layout.
            ssSummary = ((VaultLib.ShelvesetSummary)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void RenameShelveSetAsync(int userid, int repid, string strShelveSetName, string strNewName, VaultLib.ShelvesetSummary ssSummary) {
            // Passes a null user state to the full overload.
            this.RenameShelveSetAsync(userid, repid, strShelveSetName, strNewName, ssSummary, null);
        }
        
        /// <remarks/>
        public void RenameShelveSetAsync(int userid, int repid, string strShelveSetName, string strNewName, VaultLib.ShelvesetSummary ssSummary, object userState) {
            // The rename completion delegate is created only on the first Async call and reused
            // afterwards.
            if ((this.RenameShelveSetOperationCompleted == null)) {
                this.RenameShelveSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRenameShelveSetOperationCompleted);
            }
            // Fires the request without waiting; the result arrives through
            // OnRenameShelveSetOperationCompleted.
            this.InvokeAsync("RenameShelveSet", new object[] {
                        userid,
                        repid,
                        strShelveSetName,
                        strNewName,
                        ssSummary}, this.RenameShelveSetOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the protocol's completion callback to the rename completed event.
        /// </summary>
        private void OnRenameShelveSetOperationCompleted(object arg) {
            // No subscriber means the completion, including an error, is silently ignored.
            if ((this.renameShelveSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The four completion values are handed on unchanged to the typed event arguments.
                this.renameShelveSetCompleted(this, new RenameShelveSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetShelveSetDetails", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetShelveSetDetails(int userid, int repid, string strShelveSetName, ref VaultLib.ShelvesetDetails ssDetails) {
            // The details object is part of the request because it is passed by ref; the server's
            // reply replaces it below.
            object[] results = this.Invoke("GetShelveSetDetails", new object[] {
                        userid,
                        repid,
                        strShelveSetName,
                        ssDetails});
            // Index 1 carries the returned shelveset details, index 0 the status returned to the
            // caller.
            ssDetails = ((VaultLib.ShelvesetDetails)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetShelveSetDetails(int userid, int repid, string strShelveSetName, VaultLib.ShelvesetDetails ssDetails, System.AsyncCallback callback, object asyncState) {
            // Starts the details request without blocking; the details come back through
            // EndGetShelveSetDetails.
            return this.BeginInvoke("GetShelveSetDetails", new object[] {
                        userid,
                        repid,
                        strShelveSetName,
                        ssDetails}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetShelveSetDetails(System.IAsyncResult asyncResult, out VaultLib.ShelvesetDetails ssDetails) {
            // Needs the IAsyncResult from BeginGetShelveSetDetails; waits for and unpacks the same
            // two-value response.
            object[] results = this.EndInvoke(asyncResult);
            ssDetails = ((VaultLib.ShelvesetDetails)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetShelveSetDetailsAsync(int userid, int repid, string strShelveSetName, VaultLib.ShelvesetDetails ssDetails) {
            // Null user state is supplied before delegating to the full overload.
            this.GetShelveSetDetailsAsync(userid, repid, strShelveSetName, ssDetails, null);
        }
        
        /// <remarks/>
        public void GetShelveSetDetailsAsync(int userid, int repid, string strShelveSetName, VaultLib.ShelvesetDetails ssDetails, object userState) {
            // The callback field is filled on first use so the same delegate serves all later
            // detail requests.
            if ((this.GetShelveSetDetailsOperationCompleted == null)) {
                this.GetShelveSetDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetShelveSetDetailsOperationCompleted);
            }
            // The request values match the blocking form in order; completion is delivered through
            // the stored callback.
            this.InvokeAsync("GetShelveSetDetails", new object[] {
                        userid,
                        repid,
                        strShelveSetName,
                        ssDetails}, this.GetShelveSetDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the raw completion of a details request into the details completed event.
        /// </summary>
        private void OnGetShelveSetDetailsOperationCompleted(object arg) {
            // Completion is dropped when no handler is attached to the details event.
            if ((this.getShelveSetDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getShelveSetDetailsCompleted(this, new GetShelveSetDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginDownloadShelvedFiles", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginDownloadShelvedFiles(int repid, long ssid, ref VaultLib.VaultRequestGetShelvedFile[] requests, ref string strDownloadID) {
            // Despite its Begin prefix this is the blocking wrapper for the remote
            // BeginDownloadShelvedFiles operation; both the request array and the download ID are
            // sent and then replaced from the response.
            object[] results = this.Invoke("BeginDownloadShelvedFiles", new object[] {
                        repid,
                        ssid,
                        requests,
                        strDownloadID});
            // The response holds three values: for {status, requests, id}, index 1 replaces the
            // caller's request array and index 2 the download ID.
            requests = ((VaultLib.VaultRequestGetShelvedFile[])(results[1]));
            // The download ID comes from index 2 and overwrites the string the caller supplied.
            strDownloadID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBeginDownloadShelvedFiles(int repid, long ssid, VaultLib.VaultRequestGetShelvedFile[] requests, string strDownloadID, System.AsyncCallback callback, object asyncState) {
            // The doubled prefix marks the asynchronous Begin form of the remote
            // BeginDownloadShelvedFiles operation; pair it with EndBeginDownloadShelvedFiles.
            return this.BeginInvoke("BeginDownloadShelvedFiles", new object[] {
                        repid,
                        ssid,
                        requests,
                        strDownloadID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndBeginDownloadShelvedFiles(System.IAsyncResult asyncResult, out VaultLib.VaultRequestGetShelvedFile[] requests, out string strDownloadID) {
            // Waits for the request started by BeginBeginDownloadShelvedFiles and rethrows its
            // failure if it failed.
            object[] results = this.EndInvoke(asyncResult);
            // Indexes 1 and 2 are unpacked in the same order as the blocking form: updated
            // requests, then the download ID.
            requests = ((VaultLib.VaultRequestGetShelvedFile[])(results[1]));
            strDownloadID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void BeginDownloadShelvedFilesAsync(int repid, long ssid, VaultLib.VaultRequestGetShelvedFile[] requests, string strDownloadID) {
            // Delegates with a null user state.
            this.BeginDownloadShelvedFilesAsync(repid, ssid, requests, strDownloadID, null);
        }
        
        /// <remarks/>
        public void BeginDownloadShelvedFilesAsync(int repid, long ssid, VaultLib.VaultRequestGetShelvedFile[] requests, string strDownloadID, object userState) {
            // Created on the first event-based download start and reused for later ones.
            if ((this.BeginDownloadShelvedFilesOperationCompleted == null)) {
                this.BeginDownloadShelvedFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginDownloadShelvedFilesOperationCompleted);
            }
            // The requests and download ID are sent; their server-updated values only reach the
            // caller through the completed event arguments.
            this.InvokeAsync("BeginDownloadShelvedFiles", new object[] {
                        repid,
                        ssid,
                        requests,
                        strDownloadID}, this.BeginDownloadShelvedFilesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the shelved-file download start event once the protocol reports completion.
        /// </summary>
        private void OnBeginDownloadShelvedFilesOperationCompleted(object arg) {
            // Without a subscriber the returned requests and download ID are lost.
            if ((this.beginDownloadShelvedFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.beginDownloadShelvedFilesCompleted(this, new BeginDownloadShelvedFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetExternalProperties", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetExternalProperties(int nRepID, string path, out VaultLib.VaultItemExternInfo externInfo) {
            // Only two values are sent: externInfo is an out parameter, so, unlike the ref
            // parameters elsewhere, nothing for it goes into the request.
            object[] results = this.Invoke("GetExternalProperties", new object[] {
                        nRepID,
                        path});
            // Index 1 is the only source of externInfo, so it is always assigned after a
            // successful response.
            externInfo = ((VaultLib.VaultItemExternInfo)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetExternalProperties(int nRepID, string path, System.AsyncCallback callback, object asyncState) {
            // The Begin form has no externInfo parameter at all, since the value is output only
            // and is retrieved by EndGetExternalProperties.
            return this.BeginInvoke("GetExternalProperties", new object[] {
                        nRepID,
                        path}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetExternalProperties(System.IAsyncResult asyncResult, out VaultLib.VaultItemExternInfo externInfo) {
            // Must be given the IAsyncResult from BeginGetExternalProperties; blocks until the
            // response arrives.
            object[] results = this.EndInvoke(asyncResult);
            externInfo = ((VaultLib.VaultItemExternInfo)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetExternalPropertiesAsync(int nRepID, string path) {
            // Forwards with a null user state to the overload that starts the request.
            this.GetExternalPropertiesAsync(nRepID, path, null);
        }
        
        /// <remarks/>
        public void GetExternalPropertiesAsync(int nRepID, string path, object userState) {
            // First call on this instance builds the callback; later calls reuse it.
            if ((this.GetExternalPropertiesOperationCompleted == null)) {
                this.GetExternalPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExternalPropertiesOperationCompleted);
            }
            // Sends the repository id and path only; the external information is delivered through
            // the completed event.
            this.InvokeAsync("GetExternalProperties", new object[] {
                        nRepID,
                        path}, this.GetExternalPropertiesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the protocol's completion data into the external properties completed event.
        /// </summary>
        private void OnGetExternalPropertiesOperationCompleted(object arg) {
            // When no handler is attached, the completion and any error are ignored.
            if ((this.getExternalPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExternalPropertiesCompleted(this, new GetExternalPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/QueryExternalHistory", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int QueryExternalHistory(int nRepID, string path, out VaultLib.VaultExternalHistoryItem[] historyResults) {
            // As with external properties, the history array is output only and is not part of the
            // two-value request.
            object[] results = this.Invoke("QueryExternalHistory", new object[] {
                        nRepID,
                        path});
            // Index 1 supplies the history array; the caller has no prior value to keep because
            // the parameter is out.
            historyResults = ((VaultLib.VaultExternalHistoryItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryExternalHistory(int nRepID, string path, System.AsyncCallback callback, object asyncState) {
            // Starts the history query with repository id and path only; results come back through
            // EndQueryExternalHistory.
            return this.BeginInvoke("QueryExternalHistory", new object[] {
                        nRepID,
                        path}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndQueryExternalHistory(System.IAsyncResult asyncResult, out VaultLib.VaultExternalHistoryItem[] historyResults) {
            // Waits for the history query begun by BeginQueryExternalHistory, or rethrows its
            // failure.
            object[] results = this.EndInvoke(asyncResult);
            historyResults = ((VaultLib.VaultExternalHistoryItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void QueryExternalHistoryAsync(int nRepID, string path) {
            // Supplies a null user state before delegating.
            this.QueryExternalHistoryAsync(nRepID, path, null);
        }
        
        /// <remarks/>
        public void QueryExternalHistoryAsync(int nRepID, string path, object userState) {
            // The history completion delegate is built once and reused.
            if ((this.QueryExternalHistoryOperationCompleted == null)) {
                this.QueryExternalHistoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryExternalHistoryOperationCompleted);
            }
            // Non-blocking; completion flows to OnQueryExternalHistoryOperationCompleted.
            this.InvokeAsync("QueryExternalHistory", new object[] {
                        nRepID,
                        path}, this.QueryExternalHistoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the external history completed event from the raw completion data.
        /// </summary>
        private void OnQueryExternalHistoryOperationCompleted(object arg) {
            // No subscriber means the history result is discarded.
            if ((this.queryExternalHistoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.queryExternalHistoryCompleted(this, new QueryExternalHistoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginDownloadExternalFiles", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginDownloadExternalFiles(int repid, ref VaultLib.VaultRequestGetExternalFile[] requests, ref string strDownloadID) {
            // Blocking wrapper for the remote BeginDownloadExternalFiles operation; unlike the
            // shelved-file variant there is no shelveset id, only the repository id, requests and
            // download ID.
            object[] results = this.Invoke("BeginDownloadExternalFiles", new object[] {
                        repid,
                        requests,
                        strDownloadID});
            // Response layout {status, requests, download ID}: index 1 replaces the request array
            // and index 2 the ID.
            requests = ((VaultLib.VaultRequestGetExternalFile[])(results[1]));
            strDownloadID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBeginDownloadExternalFiles(int repid, VaultLib.VaultRequestGetExternalFile[] requests, string strDownloadID, System.AsyncCallback callback, object asyncState) {
            // Asynchronous Begin form of the remote BeginDownloadExternalFiles operation, hence
            // the doubled prefix; complete it with EndBeginDownloadExternalFiles.
            return this.BeginInvoke("BeginDownloadExternalFiles", new object[] {
                        repid,
                        requests,
                        strDownloadID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndBeginDownloadExternalFiles(System.IAsyncResult asyncResult, out VaultLib.VaultRequestGetExternalFile[] requests, out string strDownloadID) {
            // Blocks until the external download start finishes, or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            requests = ((VaultLib.VaultRequestGetExternalFile[])(results[1]));
            strDownloadID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void BeginDownloadExternalFilesAsync(int repid, VaultLib.VaultRequestGetExternalFile[] requests, string strDownloadID) {
            // Null user state is passed on to the full overload.
            this.BeginDownloadExternalFilesAsync(repid, requests, strDownloadID, null);
        }
        
        /// <remarks/>
        public void BeginDownloadExternalFilesAsync(int repid, VaultLib.VaultRequestGetExternalFile[] requests, string strDownloadID, object userState) {
            // The callback for external download starts is created on first use only.
            if ((this.BeginDownloadExternalFilesOperationCompleted == null)) {
                this.BeginDownloadExternalFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginDownloadExternalFilesOperationCompleted);
            }
            // Both the request array and download ID are sent; their updated values arrive in the
            // completed event arguments.
            this.InvokeAsync("BeginDownloadExternalFiles", new object[] {
                        repid,
                        requests,
                        strDownloadID}, this.BeginDownloadExternalFilesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the external download start event when the protocol reports completion.
        /// </summary>
        private void OnBeginDownloadExternalFilesOperationCompleted(object arg) {
            // The updated requests and ID are lost if no handler is attached.
            if ((this.beginDownloadExternalFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.beginDownloadExternalFilesCompleted(this, new BeginDownloadExternalFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetIntegrations", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetIntegrations(int nRepID, bool bGetActiveOnly, ref string[] integrations) {
            // The integrations array is sent as a ref value alongside the repository id and the
            // active-only flag, and is then replaced from the response.
            object[] results = this.Invoke("GetIntegrations", new object[] {
                        nRepID,
                        bGetActiveOnly,
                        integrations});
            // Index 1 becomes the caller's integrations array; index 0 is the status returned.
            integrations = ((string[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetIntegrations(int nRepID, bool bGetActiveOnly, string[] integrations, System.AsyncCallback callback, object asyncState) {
            // Non-blocking form; the integrations array is passed by value and the result is read
            // through EndGetIntegrations.
            return this.BeginInvoke("GetIntegrations", new object[] {
                        nRepID,
                        bGetActiveOnly,
                        integrations}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetIntegrations(System.IAsyncResult asyncResult, out string[] integrations) {
            // Waits for the request from BeginGetIntegrations and unpacks the same two-value
            // response.
            object[] results = this.EndInvoke(asyncResult);
            integrations = ((string[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetIntegrationsAsync(int nRepID, bool bGetActiveOnly, string[] integrations) {
            // Forwards with a null user state.
            this.GetIntegrationsAsync(nRepID, bGetActiveOnly, integrations, null);
        }
        
        /// <remarks/>
        public void GetIntegrationsAsync(int nRepID, bool bGetActiveOnly, string[] integrations, object userState) {
            // The integrations callback is built once per instance.
            if ((this.GetIntegrationsOperationCompleted == null)) {
                this.GetIntegrationsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIntegrationsOperationCompleted);
            }
            // Request values are sent in the same order as the blocking form; results arrive via
            // the completed event.
            this.InvokeAsync("GetIntegrations", new object[] {
                        nRepID,
                        bGetActiveOnly,
                        integrations}, this.GetIntegrationsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges completion of an integrations request to its completed event.
        /// </summary>
        private void OnGetIntegrationsOperationCompleted(object arg) {
            // No subscriber means the integrations list is dropped.
            if ((this.getIntegrationsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIntegrationsCompleted(this, new GetIntegrationsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/SaveMergeMarker", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SaveMergeMarker(int nRepID, long nSrcObjID, string strSrcItemPath, long nTgtObjID, string strTgtItemPath, long nStartVersion, long nEndVersion, out int nMergeMarkerID) {
            // Seven values are sent in this order: repository, source object id and path, target
            // object id and path, then the start and end versions; the marker id is output only
            // and is not sent.
            object[] results = this.Invoke("SaveMergeMarker", new object[] {
                        nRepID,
                        nSrcObjID,
                        strSrcItemPath,
                        nTgtObjID,
                        strTgtItemPath,
                        nStartVersion,
                        nEndVersion});
            // Index 1 holds the new merge marker id; the cast requires it to be an int, while
            // index 0 remains the status code.
            nMergeMarkerID = ((int)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSaveMergeMarker(int nRepID, long nSrcObjID, string strSrcItemPath, long nTgtObjID, string strTgtItemPath, long nStartVersion, long nEndVersion, System.AsyncCallback callback, object asyncState) {
            // Starts the save with the same seven values; the marker id is read through
            // EndSaveMergeMarker.
            return this.BeginInvoke("SaveMergeMarker", new object[] {
                        nRepID,
                        nSrcObjID,
                        strSrcItemPath,
                        nTgtObjID,
                        strTgtItemPath,
                        nStartVersion,
                        nEndVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndSaveMergeMarker(System.IAsyncResult asyncResult, out int nMergeMarkerID) {
            // Waits for the save begun by BeginSaveMergeMarker, or rethrows its failure.
            object[] results = this.EndInvoke(asyncResult);
            nMergeMarkerID = ((int)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void SaveMergeMarkerAsync(int nRepID, long nSrcObjID, string strSrcItemPath, long nTgtObjID, string strTgtItemPath, long nStartVersion, long nEndVersion) {
            // Passes a null user state to the full overload.
            this.SaveMergeMarkerAsync(nRepID, nSrcObjID, strSrcItemPath, nTgtObjID, strTgtItemPath, nStartVersion, nEndVersion, null);
        }
        
        /// <remarks/>
        public void SaveMergeMarkerAsync(int nRepID, long nSrcObjID, string strSrcItemPath, long nTgtObjID, string strTgtItemPath, long nStartVersion, long nEndVersion, object userState) {
            // The merge marker callback is created on the first event-based save only.
            if ((this.SaveMergeMarkerOperationCompleted == null)) {
                this.SaveMergeMarkerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveMergeMarkerOperationCompleted);
            }
            // Sends the seven values without waiting; the marker id comes back in the completed
            // event arguments.
            this.InvokeAsync("SaveMergeMarker", new object[] {
                        nRepID,
                        nSrcObjID,
                        strSrcItemPath,
                        nTgtObjID,
                        strTgtItemPath,
                        nStartVersion,
                        nEndVersion}, this.SaveMergeMarkerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises the merge marker completed event from the protocol's completion data.
        /// </summary>
        private void OnSaveMergeMarkerOperationCompleted(object arg) {
            // Without a subscriber the marker id and any error are discarded.
            if ((this.saveMergeMarkerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.saveMergeMarkerCompleted(this, new SaveMergeMarkerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/FindInFilesByFolder", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int FindInFilesByFolder(VaultLib.FindInFilesByFolderQuery q, bool bUseExceptions, out VaultLib.FindInFilesData[] arFifData) {
            // Sends the query object and the exception flag; the result array is output only and
            // is not part of the request.
            object[] results = this.Invoke("FindInFilesByFolder", new object[] {
                        q,
                        bUseExceptions});
            // Index 1 supplies the find-in-files data; index 0 is the status returned.
            arFifData = ((VaultLib.FindInFilesData[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindInFilesByFolder(VaultLib.FindInFilesByFolderQuery q, bool bUseExceptions, System.AsyncCallback callback, object asyncState) {
            // Starts the search without blocking; the data is read through EndFindInFilesByFolder.
            return this.BeginInvoke("FindInFilesByFolder", new object[] {
                        q,
                        bUseExceptions}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndFindInFilesByFolder(System.IAsyncResult asyncResult, out VaultLib.FindInFilesData[] arFifData) {
            // Needs the IAsyncResult from BeginFindInFilesByFolder and blocks until the search
            // response is in or its failure is rethrown.
            object[] results = this.EndInvoke(asyncResult);
            arFifData = ((VaultLib.FindInFilesData[])(results[1]));
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void FindInFilesByFolderAsync(VaultLib.FindInFilesByFolderQuery q, bool bUseExceptions) {
            // Forwards with a null user state to the overload that also takes a user state.
            this.FindInFilesByFolderAsync(q, bUseExceptions, null);
        }
    }
}
