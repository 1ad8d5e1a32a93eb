/*
 * Client-side SOAP calls for label comments, transaction import, line-range blame, file downloads,
 * checkouts, undoing checkouts, user options, email options and history favorites, all built on
 * SoapHttpClientProtocol. Most operations come in up to three shapes: a blocking method over
 * Invoke, a Begin/End pair over BeginInvoke and EndInvoke, and Async overloads over InvokeAsync
 * that report through a Completed event. Each reply is an object array with the int result in slot
 * 0 and the ref and out parameters after it, in declaration order. The Async paths share
 * per-operation SendOrPostCallback fields that are created on first use and then reused.
 */
namespace VaultClientNetLib.ClientService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Convenience overload that forwards with a null userState, so the completed event for
        /// this call reports a null UserState.
        /// </summary>
        public void UpdateLabelCommentAsync(int nRepID, long nLabelID, string newComment) {
            this.UpdateLabelCommentAsync(nRepID, nLabelID, newComment, null);
        }
        
        /// <summary>
        /// Starts UpdateLabelComment without blocking. The argument array is matched by position to
        /// the parameters of the operation of that name, so the order nRepID, nLabelID, newComment
        /// must stay as it is.
        /// </summary>
        public void UpdateLabelCommentAsync(int nRepID, long nLabelID, string newComment, object userState) {
            // The callback delegate is built once per client instance and cached in the field. The
            // null check lets the first call create it and every later call reuse it.
            if ((this.UpdateLabelCommentOperationCompleted == null)) {
                this.UpdateLabelCommentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateLabelCommentOperationCompleted);
            }
            // InvokeAsync returns at once. When the reply or a failure arrives, the cached
            // callback is posted through the synchronization context captured for this call, and
            // userState comes back unchanged in the event args.
            this.InvokeAsync("UpdateLabelComment", new object[] {
                        nRepID,
                        nLabelID,
                        newComment}, this.UpdateLabelCommentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when any UpdateLabelComment call started above completes. If nothing is subscribed
        /// to UpdateLabelCommentCompleted, the outcome is dropped without notice, and that includes
        /// any error.
        /// </summary>
        private void OnUpdateLabelCommentOperationCompleted(object arg) {
            if ((this.UpdateLabelCommentCompleted != null)) {
                // arg is the InvokeCompletedEventArgs supplied by the base class. Its Results,
                // Error, Cancelled and UserState are passed straight into the operation-specific
                // event args type without being inspected here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateLabelCommentCompleted(this, new UpdateLabelCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking call. SoapHeader makes the member named VaultAuthValue travel as a SOAP header
        /// with the request. SoapDocumentMethod fixes the action and namespaces, and the wrapped
        /// literal style puts the arguments inside a single element named after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginTxImport", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginTxImport(int nRepID, VaultLib.VaultDateTime dtBeginTx, int nTxUserID, string strComment, ref VaultLib.VaultRequestItem[] requests, out string strTxID) {
            // The array holds only what is sent: nRepID, dtBeginTx, nTxUserID, strComment and
            // requests. strTxID is an out parameter, so it is not sent and appears only in the
            // reply.
            object[] results = this.Invoke("BeginTxImport", new object[] {
                        nRepID,
                        dtBeginTx,
                        nTxUserID,
                        strComment,
                        requests});
            // requests is ref. The caller's array goes out in the request, and the caller's
            // variable is then replaced by the array in slot 1 of the reply. Other references to
            // the old array keep seeing the old contents.
            requests = ((VaultLib.VaultRequestItem[])(results[1]));
            // Slot 2 holds strTxID because out and ref values follow the result in declaration
            // order: requests is in slot 1, strTxID in slot 2.
            strTxID = ((string)(results[2]));
            // Slot 0 is the operation's int result. Unboxing throws if the reply carries anything
            // other than an int there.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// APM start for the operation named BeginTxImport. The method name adds a Begin prefix,
        /// which doubles the word. requests is taken by value because its updated contents only
        /// come back through EndBeginTxImport.
        /// </summary>
        public System.IAsyncResult BeginBeginTxImport(int nRepID, VaultLib.VaultDateTime dtBeginTx, int nTxUserID, string strComment, VaultLib.VaultRequestItem[] requests, System.AsyncCallback callback, object asyncState) {
            // The first string must match the blocking method's name, because the base class looks
            // up that method's SOAP attributes by this name to build the message.
            return this.BeginInvoke("BeginTxImport", new object[] {
                        nRepID,
                        dtBeginTx,
                        nTxUserID,
                        strComment,
                        requests}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BeginBeginTxImport finishes and rethrows any failure.
        /// It then unpacks the same slots as the blocking method. Both requests and strTxID are out
        /// here because this call sends nothing.
        /// </summary>
        public int EndBeginTxImport(System.IAsyncResult asyncResult, out VaultLib.VaultRequestItem[] requests, out string strTxID) {
            // Pass only the IAsyncResult returned by BeginBeginTxImport. A result from a different
            // operation would be unpacked with the wrong slot layout.
            object[] results = this.EndInvoke(asyncResult);
            requests = ((VaultLib.VaultRequestItem[])(results[1]));
            strTxID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Event-based variant with no userState. The reply, including the updated requests and
        /// strTxID, reaches callers only through BeginTxImportCompleted.
        /// </summary>
        public void BeginTxImportAsync(int nRepID, VaultLib.VaultDateTime dtBeginTx, int nTxUserID, string strComment, VaultLib.VaultRequestItem[] requests) {
            this.BeginTxImportAsync(nRepID, dtBeginTx, nTxUserID, strComment, requests, null);
        }
        
        /// <summary>
        /// Like the other Async starters, this sends the same five values as the blocking method
        /// and omits strTxID because it is an out parameter.
        /// </summary>
        public void BeginTxImportAsync(int nRepID, VaultLib.VaultDateTime dtBeginTx, int nTxUserID, string strComment, VaultLib.VaultRequestItem[] requests, object userState) {
            // The completion delegate is created lazily once and shared by every
            // BeginTxImportAsync call on this instance.
            if ((this.BeginTxImportOperationCompleted == null)) {
                this.BeginTxImportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginTxImportOperationCompleted);
            }
            this.InvokeAsync("BeginTxImport", new object[] {
                        nRepID,
                        dtBeginTx,
                        nTxUserID,
                        strComment,
                        requests}, this.BeginTxImportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the finished BeginTxImport call to subscribers. With no handler attached, the
        /// reply and any error are discarded.
        /// </summary>
        private void OnBeginTxImportOperationCompleted(object arg) {
            if ((this.BeginTxImportCompleted != null)) {
                // The cast relies on the base class posting an InvokeCompletedEventArgs to this
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BeginTxImportCompleted(this, new BeginTxImportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Blocking call for blame over startLineNumber to endLineNumber of path at version. The
        /// client sends these values exactly as given and does no range or order check of its own.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BlameRegion", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BlameRegion(int nRepID, string path, long version, int startLineNumber, int endLineNumber, ref VaultLib.VaultBlameRegionResponse response) {
            // response is ref, so the caller's current object is serialized into the request as
            // the sixth argument, after the two line numbers.
            object[] results = this.Invoke("BlameRegion", new object[] {
                        nRepID,
                        path,
                        version,
                        startLineNumber,
                        endLineNumber,
                        response});
            // The response object from slot 1 replaces the one the caller passed in, so the
            // caller's variable always ends up holding the server's copy.
            response = ((VaultLib.VaultBlameRegionResponse)(results[1]));
            // A nonzero or other int here is passed back without interpretation; the meaning of
            // the value is left to the caller.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// APM start. response is passed by value here, and the server's version is only delivered
        /// by EndBlameRegion.
        /// </summary>
        public System.IAsyncResult BeginBlameRegion(int nRepID, string path, long version, int startLineNumber, int endLineNumber, VaultLib.VaultBlameRegionResponse response, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BlameRegion", new object[] {
                        nRepID,
                        path,
                        version,
                        startLineNumber,
                        endLineNumber,
                        response}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the BeginBlameRegion call, rethrowing any failure, then reads the result from
        /// slot 0 and the response from slot 1.
        /// </summary>
        public int EndBlameRegion(System.IAsyncResult asyncResult, out VaultLib.VaultBlameRegionResponse response) {
            object[] results = this.EndInvoke(asyncResult);
            response = ((VaultLib.VaultBlameRegionResponse)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Event-based variant with a null userState. The result and response are handed out only
        /// through BlameRegionCompleted.
        /// </summary>
        public void BlameRegionAsync(int nRepID, string path, long version, int startLineNumber, int endLineNumber, VaultLib.VaultBlameRegionResponse response) {
            this.BlameRegionAsync(nRepID, path, version, startLineNumber, endLineNumber, response, null);
        }
        
        /// <summary>
        /// Sends all six values in the same order as the blocking method. The shared callback is
        /// created on the first call only.
        /// </summary>
        public void BlameRegionAsync(int nRepID, string path, long version, int startLineNumber, int endLineNumber, VaultLib.VaultBlameRegionResponse response, object userState) {
            if ((this.BlameRegionOperationCompleted == null)) {
                this.BlameRegionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBlameRegionOperationCompleted);
            }
            this.InvokeAsync("BlameRegion", new object[] {
                        nRepID,
                        path,
                        version,
                        startLineNumber,
                        endLineNumber,
                        response}, this.BlameRegionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises BlameRegionCompleted with the base class results. If nothing is subscribed, the
        /// call's outcome is lost.
        /// </summary>
        private void OnBlameRegionOperationCompleted(object arg) {
            if ((this.BlameRegionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BlameRegionCompleted(this, new BlameRegionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that opens a download. requests and strDownloadID are both ref: each is
        /// sent with its current value and then overwritten from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginDownloadFiles", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginDownloadFiles(int nRepID, ref VaultLib.VaultRequestGetFile[] requests, ref string strDownloadID) {
            // The request carries nRepID, requests and strDownloadID in that order. The id is sent
            // even though it is also read back.
            object[] results = this.Invoke("BeginDownloadFiles", new object[] {
                        nRepID,
                        requests,
                        strDownloadID});
            // The server's array in slot 1 replaces the caller's requests array.
            requests = ((VaultLib.VaultRequestGetFile[])(results[1]));
            // The id in slot 2 overwrites whatever string the caller passed, including null.
            strDownloadID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// APM start. The ref values are sent by value, and EndBeginDownloadFiles returns the
        /// updated array and id.
        /// </summary>
        public System.IAsyncResult BeginBeginDownloadFiles(int nRepID, VaultLib.VaultRequestGetFile[] requests, string strDownloadID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BeginDownloadFiles", new object[] {
                        nRepID,
                        requests,
                        strDownloadID}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the same three slots as the blocking BeginDownloadFiles after waiting on the
        /// call and rethrowing any failure.
        /// </summary>
        public int EndBeginDownloadFiles(System.IAsyncResult asyncResult, out VaultLib.VaultRequestGetFile[] requests, out string strDownloadID) {
            object[] results = this.EndInvoke(asyncResult);
            requests = ((VaultLib.VaultRequestGetFile[])(results[1]));
            strDownloadID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState. The returned requests and id are available only in
        /// BeginDownloadFilesCompleted.
        /// </summary>
        public void BeginDownloadFilesAsync(int nRepID, VaultLib.VaultRequestGetFile[] requests, string strDownloadID) {
            this.BeginDownloadFilesAsync(nRepID, requests, strDownloadID, null);
        }
        
        /// <summary>
        /// Reuses the cached completion delegate after the first call, then queues the three-value
        /// request.
        /// </summary>
        public void BeginDownloadFilesAsync(int nRepID, VaultLib.VaultRequestGetFile[] requests, string strDownloadID, object userState) {
            if ((this.BeginDownloadFilesOperationCompleted == null)) {
                this.BeginDownloadFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginDownloadFilesOperationCompleted);
            }
            this.InvokeAsync("BeginDownloadFiles", new object[] {
                        nRepID,
                        requests,
                        strDownloadID}, this.BeginDownloadFilesOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no subscriber, the updated requests and id from this call are discarded.
        /// </summary>
        private void OnBeginDownloadFilesOperationCompleted(object arg) {
            if ((this.BeginDownloadFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BeginDownloadFilesCompleted(this, new BeginDownloadFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends only strDownloadID. The reply has no slots beyond the int
        /// result.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/EndDownloadFiles", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EndDownloadFiles(string strDownloadID) {
            // The single-element array still has to be wrapped in object[], because Invoke always
            // takes the arguments as an array.
            object[] results = this.Invoke("EndDownloadFiles", new object[] {
                        strDownloadID});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Adding the Begin prefix to an operation already named EndDownloadFiles gives
        /// BeginEndDownloadFiles; its partner is EndEndDownloadFiles.
        /// </summary>
        public System.IAsyncResult BeginEndDownloadFiles(string strDownloadID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EndDownloadFiles", new object[] {
                        strDownloadID}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the BeginEndDownloadFiles call and returns slot 0. Any server fault is
        /// rethrown here rather than at the start.
        /// </summary>
        public int EndEndDownloadFiles(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Event-based variant with a null userState. The result reaches callers only through
        /// EndDownloadFilesCompleted.
        /// </summary>
        public void EndDownloadFilesAsync(string strDownloadID) {
            this.EndDownloadFilesAsync(strDownloadID, null);
        }
        
        /// <summary>
        /// Creates the shared callback on the first call, then queues the one-value request.
        /// </summary>
        public void EndDownloadFilesAsync(string strDownloadID, object userState) {
            if ((this.EndDownloadFilesOperationCompleted == null)) {
                this.EndDownloadFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEndDownloadFilesOperationCompleted);
            }
            this.InvokeAsync("EndDownloadFiles", new object[] {
                        strDownloadID}, this.EndDownloadFilesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises EndDownloadFilesCompleted if anyone is subscribed; otherwise the result is
        /// dropped.
        /// </summary>
        private void OnEndDownloadFilesOperationCompleted(object arg) {
            if ((this.EndDownloadFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EndDownloadFilesCompleted(this, new EndDownloadFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// These attributes are listed in a different order from the operations above, but
        /// attribute order has no effect. The header and document style are the same.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/CheckOutFiles", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int CheckOutFiles(int nRepID, ref VaultLib.VaultRequestCheckOut[] vrcoCheckouts) {
            // vrcoCheckouts is sent in full, and the caller's variable is replaced by the array
            // from slot 1 of the reply.
            object[] results = this.Invoke("CheckOutFiles", new object[] {
                        nRepID,
                        vrcoCheckouts});
            vrcoCheckouts = ((VaultLib.VaultRequestCheckOut[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// APM start. The array goes out by value, and the server's updated array comes only from
        /// EndCheckOutFiles.
        /// </summary>
        public System.IAsyncResult BeginCheckOutFiles(int nRepID, VaultLib.VaultRequestCheckOut[] vrcoCheckouts, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckOutFiles", new object[] {
                        nRepID,
                        vrcoCheckouts}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the BeginCheckOutFiles call, rethrowing any failure, and returns the array
        /// from slot 1 as an out value.
        /// </summary>
        public int EndCheckOutFiles(System.IAsyncResult asyncResult, out VaultLib.VaultRequestCheckOut[] vrcoCheckouts) {
            object[] results = this.EndInvoke(asyncResult);
            vrcoCheckouts = ((VaultLib.VaultRequestCheckOut[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState to the overload below.
        /// </summary>
        public void CheckOutFilesAsync(int nRepID, VaultLib.VaultRequestCheckOut[] vrcoCheckouts) {
            this.CheckOutFilesAsync(nRepID, vrcoCheckouts, null);
        }
        
        /// <summary>
        /// Lazily creates the completion delegate, then queues nRepID and vrcoCheckouts in the
        /// order the blocking method declares them.
        /// </summary>
        public void CheckOutFilesAsync(int nRepID, VaultLib.VaultRequestCheckOut[] vrcoCheckouts, object userState) {
            if ((this.CheckOutFilesOperationCompleted == null)) {
                this.CheckOutFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckOutFilesOperationCompleted);
            }
            this.InvokeAsync("CheckOutFiles", new object[] {
                        nRepID,
                        vrcoCheckouts}, this.CheckOutFilesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises CheckOutFilesCompleted with the base class results. If there is no subscriber,
        /// nothing happens.
        /// </summary>
        private void OnCheckOutFilesOperationCompleted(object arg) {
            if ((this.CheckOutFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckOutFilesCompleted(this, new CheckOutFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same header and document style as CheckOutFiles. The requests array is ref: it is sent,
        /// then replaced from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/UndoCheckOut", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int UndoCheckOut(int nRepID, ref VaultLib.VaultRequestUndoCheckOut[] requests) {
            // The request body holds nRepID, then the requests array.
            object[] results = this.Invoke("UndoCheckOut", new object[] {
                        nRepID,
                        requests});
            requests = ((VaultLib.VaultRequestUndoCheckOut[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// APM start. requests is taken by value, and EndUndoCheckOut hands back the server's
        /// array.
        /// </summary>
        public System.IAsyncResult BeginUndoCheckOut(int nRepID, VaultLib.VaultRequestUndoCheckOut[] requests, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UndoCheckOut", new object[] {
                        nRepID,
                        requests}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the result from slot 0 and the returned requests from slot 1 after EndInvoke,
        /// which rethrows any failure of the call.
        /// </summary>
        public int EndUndoCheckOut(System.IAsyncResult asyncResult, out VaultLib.VaultRequestUndoCheckOut[] requests) {
            object[] results = this.EndInvoke(asyncResult);
            requests = ((VaultLib.VaultRequestUndoCheckOut[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState, so UndoCheckOutCompleted reports no caller state.
        /// </summary>
        public void UndoCheckOutAsync(int nRepID, VaultLib.VaultRequestUndoCheckOut[] requests) {
            this.UndoCheckOutAsync(nRepID, requests, null);
        }
        
        /// <summary>
        /// Creates the shared callback on first use, then queues the two-value request.
        /// </summary>
        public void UndoCheckOutAsync(int nRepID, VaultLib.VaultRequestUndoCheckOut[] requests, object userState) {
            if ((this.UndoCheckOutOperationCompleted == null)) {
                this.UndoCheckOutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUndoCheckOutOperationCompleted);
            }
            this.InvokeAsync("UndoCheckOut", new object[] {
                        nRepID,
                        requests}, this.UndoCheckOutOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises UndoCheckOutCompleted if a handler is attached; otherwise the outcome is dropped.
        /// </summary>
        private void OnUndoCheckOutOperationCompleted(object arg) {
            if ((this.UndoCheckOutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UndoCheckOutCompleted(this, new UndoCheckOutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call for one category. names and values are both ref, so both arrays go out
        /// with the request and are then replaced by the arrays in slots 1 and 2.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetUserOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetUserOptions(int nCategoryID, ref string[] names, ref string[] values) {
            // The request carries nCategoryID, names and values in that order; there is no
            // repository id in this operation.
            object[] results = this.Invoke("GetUserOptions", new object[] {
                        nCategoryID,
                        names,
                        values});
            // The caller's names and values variables are overwritten independently. Nothing on
            // the client checks that the two returned arrays have the same length.
            names = ((string[])(results[1]));
            values = ((string[])(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// APM start. Both arrays are sent by value, and EndGetUserOptions returns the server's
        /// pair.
        /// </summary>
        public System.IAsyncResult BeginGetUserOptions(int nCategoryID, string[] names, string[] values, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserOptions", new object[] {
                        nCategoryID,
                        names,
                        values}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks names from slot 1 and values from slot 2 after waiting on the call and
        /// rethrowing any failure.
        /// </summary>
        public int EndGetUserOptions(System.IAsyncResult asyncResult, out string[] names, out string[] values) {
            object[] results = this.EndInvoke(asyncResult);
            names = ((string[])(results[1]));
            values = ((string[])(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState to the overload below.
        /// </summary>
        public void GetUserOptionsAsync(int nCategoryID, string[] names, string[] values) {
            this.GetUserOptionsAsync(nCategoryID, names, values, null);
        }
        
        /// <summary>
        /// Creates the completion delegate on the first call, then queues the three-value request.
        /// </summary>
        public void GetUserOptionsAsync(int nCategoryID, string[] names, string[] values, object userState) {
            if ((this.GetUserOptionsOperationCompleted == null)) {
                this.GetUserOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserOptionsOperationCompleted);
            }
            this.InvokeAsync("GetUserOptions", new object[] {
                        nCategoryID,
                        names,
                        values}, this.GetUserOptionsOperationCompleted, userState);
        }

        /// <summary>
        /// Raises GetUserOptionsCompleted with the base class results when a handler exists.
        /// </summary>
        private void OnGetUserOptionsOperationCompleted(object arg) {
            if ((this.GetUserOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserOptionsCompleted(this, new GetUserOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Unlike GetUserOptions, arNames and arValues are out here and are not sent. Only nco is
        /// both sent and returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetUserOptionsEx", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetUserOptionsEx(int nRepID, int nCategoryID, out string[] arNames, out string[] arValues, ref VaultLib.NotificationCriteriaOptions nco) {
            // The request has three values, nRepID, nCategoryID and nco, while the reply has four
            // slots: the result, the names, the values, and then nco in slot 3.
            object[] results = this.Invoke("GetUserOptionsEx", new object[] {
                        nRepID,
                        nCategoryID,
                        nco});
            arNames = ((string[])(results[1]));
            arValues = ((string[])(results[2]));
            // nco comes from slot 3, not slot 1, because the two out arrays come before it in
            // declaration order.
            nco = ((VaultLib.NotificationCriteriaOptions)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// APM start. It has no parameters for the out arrays, because they exist only in the reply
        /// read by EndGetUserOptionsEx.
        /// </summary>
        public System.IAsyncResult BeginGetUserOptionsEx(int nRepID, int nCategoryID, VaultLib.NotificationCriteriaOptions nco, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserOptionsEx", new object[] {
                        nRepID,
                        nCategoryID,
                        nco}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the four reply slots as the int result and three out values. The layout matches
        /// the blocking method.
        /// </summary>
        public int EndGetUserOptionsEx(System.IAsyncResult asyncResult, out string[] arNames, out string[] arValues, out VaultLib.NotificationCriteriaOptions nco) {
            object[] results = this.EndInvoke(asyncResult);
            arNames = ((string[])(results[1]));
            arValues = ((string[])(results[2]));
            nco = ((VaultLib.NotificationCriteriaOptions)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState to the overload below.
        /// </summary>
        public void GetUserOptionsExAsync(int nRepID, int nCategoryID, VaultLib.NotificationCriteriaOptions nco) {
            this.GetUserOptionsExAsync(nRepID, nCategoryID, nco, null);
        }
        
        /// <summary>
        /// Creates the shared callback on first use, then queues the three values that the blocking
        /// call also sends.
        /// </summary>
        public void GetUserOptionsExAsync(int nRepID, int nCategoryID, VaultLib.NotificationCriteriaOptions nco, object userState) {
            if ((this.GetUserOptionsExOperationCompleted == null)) {
                this.GetUserOptionsExOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserOptionsExOperationCompleted);
            }
            this.InvokeAsync("GetUserOptionsEx", new object[] {
                        nRepID,
                        nCategoryID,
                        nco}, this.GetUserOptionsExOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetUserOptionsExCompleted if anyone is subscribed; otherwise the result is
        /// dropped.
        /// </summary>
        private void OnGetUserOptionsExOperationCompleted(object arg) {
            if ((this.GetUserOptionsExCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserOptionsExCompleted(this, new GetUserOptionsExCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends the address and flag as given and reads back only the int result. Neither argument
        /// is changed on the client.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/SetUserEmailOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int SetUserEmailOptions(string emailAddress, bool includeDiffs) {
            // The request holds emailAddress, then includeDiffs.
            object[] results = this.Invoke("SetUserEmailOptions", new object[] {
                        emailAddress,
                        includeDiffs});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// APM start with the same two values. EndSetUserEmailOptions yields only the int result.
        /// </summary>
        public System.IAsyncResult BeginSetUserEmailOptions(string emailAddress, bool includeDiffs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUserEmailOptions", new object[] {
                        emailAddress,
                        includeDiffs}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the BeginSetUserEmailOptions call, rethrowing any failure, and returns slot 0.
        /// </summary>
        public int EndSetUserEmailOptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState to the overload below.
        /// </summary>
        public void SetUserEmailOptionsAsync(string emailAddress, bool includeDiffs) {
            this.SetUserEmailOptionsAsync(emailAddress, includeDiffs, null);
        }
        
        /// <summary>
        /// Creates the completion delegate on the first call, then queues the two values.
        /// </summary>
        public void SetUserEmailOptionsAsync(string emailAddress, bool includeDiffs, object userState) {
            if ((this.SetUserEmailOptionsOperationCompleted == null)) {
                this.SetUserEmailOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserEmailOptionsOperationCompleted);
            }
            this.InvokeAsync("SetUserEmailOptions", new object[] {
                        emailAddress,
                        includeDiffs}, this.SetUserEmailOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SetUserEmailOptionsCompleted when a handler is attached.
        /// </summary>
        private void OnSetUserEmailOptionsOperationCompleted(object arg) {
            if ((this.SetUserEmailOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetUserEmailOptionsCompleted(this, new SetUserEmailOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Both parameters are ref, so the caller's current address and flag are sent and then
        /// overwritten with the values the server returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetUserEmailOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetUserEmailOptions(ref string emailAddress, ref bool includeDiffs) {
            object[] results = this.Invoke("GetUserEmailOptions", new object[] {
                        emailAddress,
                        includeDiffs});
            // The address comes from slot 1 and the flag from slot 2. Unboxing the flag throws if
            // slot 2 does not hold a bool.
            emailAddress = ((string)(results[1]));
            includeDiffs = ((bool)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// APM start. The values are sent by value, and EndGetUserEmailOptions returns the server's
        /// pair as out parameters.
        /// </summary>
        public System.IAsyncResult BeginGetUserEmailOptions(string emailAddress, bool includeDiffs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserEmailOptions", new object[] {
                        emailAddress,
                        includeDiffs}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the same slots as the blocking call after EndInvoke, which rethrows any failure.
        /// </summary>
        public int EndGetUserEmailOptions(System.IAsyncResult asyncResult, out string emailAddress, out bool includeDiffs) {
            object[] results = this.EndInvoke(asyncResult);
            emailAddress = ((string)(results[1]));
            includeDiffs = ((bool)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState to the overload below.
        /// </summary>
        public void GetUserEmailOptionsAsync(string emailAddress, bool includeDiffs) {
            this.GetUserEmailOptionsAsync(emailAddress, includeDiffs, null);
        }
        
        /// <summary>
        /// Creates the shared callback on first use, then queues the two values.
        /// </summary>
        public void GetUserEmailOptionsAsync(string emailAddress, bool includeDiffs, object userState) {
            if ((this.GetUserEmailOptionsOperationCompleted == null)) {
                this.GetUserEmailOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserEmailOptionsOperationCompleted);
            }
            this.InvokeAsync("GetUserEmailOptions", new object[] {
                        emailAddress,
                        includeDiffs}, this.GetUserEmailOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetUserEmailOptionsCompleted with the base class results if there is a
        /// subscriber.
        /// </summary>
        private void OnGetUserEmailOptionsOperationCompleted(object arg) {
            if ((this.GetUserEmailOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUserEmailOptionsCompleted(this, new GetUserEmailOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// vhFavs is ref and is declared first, so it is sent first and comes back in slot 1.
        /// bSendDetails is only sent and never returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetHistoryFavorites", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetHistoryFavorites(ref VaultLib.VaultHistoryFavorite[] vhFavs, bool bSendDetails) {
            // The request order is vhFavs, then bSendDetails, following the declaration order.
            object[] results = this.Invoke("GetHistoryFavorites", new object[] {
                        vhFavs,
                        bSendDetails});
            vhFavs = ((VaultLib.VaultHistoryFavorite[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// APM start. The array is sent by value, and EndGetHistoryFavorites returns the server's
        /// array.
        /// </summary>
        public System.IAsyncResult BeginGetHistoryFavorites(VaultLib.VaultHistoryFavorite[] vhFavs, bool bSendDetails, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHistoryFavorites", new object[] {
                        vhFavs,
                        bSendDetails}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the call, rethrowing any failure, then returns the array from slot 1 and the
        /// result from slot 0.
        /// </summary>
        public int EndGetHistoryFavorites(System.IAsyncResult asyncResult, out VaultLib.VaultHistoryFavorite[] vhFavs) {
            object[] results = this.EndInvoke(asyncResult);
            vhFavs = ((VaultLib.VaultHistoryFavorite[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Event-based form that forwards with a null userState.
        /// </summary>
        public void GetHistoryFavoritesAsync(VaultLib.VaultHistoryFavorite[] vhFavs, bool bSendDetails) {
            this.GetHistoryFavoritesAsync(vhFavs, bSendDetails, null);
        }
    }
}
