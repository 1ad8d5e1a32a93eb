/*
 * Exposes the server's history, version-history, comment-update and transaction-detail operations
 * on the VaultService SOAP client proxy. Each operation comes in three calling styles built on the
 * base class: a blocking call through Invoke, a Begin/End pair over IAsyncResult, and an
 * event-based Async call whose completion passes through a lazily created SendOrPostCallback to a
 * private handler that raises a completion event. Every call packs its inputs and ref values into
 * an object array in parameter order. The response array holds the int result at index 0, followed
 * by the ref and out values in declaration order. The query operations are linked by a token: the
 * Begin...Query calls fill strQryToken, and the Get...QueryItems and End...Query calls take that
 * token back.
 */
namespace VaultClientNetLib.ClientService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using VaultLib;
    
    
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// SoapHeader makes the proxy member named VaultAuthValue travel as a SOAP header on this
        /// operation. SoapDocumentMethod fixes the SOAP action and the wrapped literal body.
        /// BeginInvoke and InvokeAsync look the operation up by the same name string, so these
        /// attributes also govern the Begin/End and Async forms below; renaming this method without
        /// updating those strings would break them.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginHistoryFavoriteQuery", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginHistoryFavoriteQuery(ref VaultLib.VaultHistoryFavorite vhFav, int nRowLimit, ref int nRowsRetrieved, ref string strQryToken) {
            // The current values of the ref arguments are sent too, so a caller continuing a query
            // can pass in the token and count it already holds. The response array has four slots:
            // [0] status, [1] favorite, [2] rows retrieved, [3] token; nRowLimit is input only and
            // has no slot.
            object[] results = this.Invoke("BeginHistoryFavoriteQuery", new object[] {
                        vhFav,
                        nRowLimit,
                        nRowsRetrieved,
                        strQryToken});
            // The favorite is replaced by the object deserialized from the response, so the
            // caller's variable ends up pointing at a new instance rather than the one passed in.
            vhFav = ((VaultLib.VaultHistoryFavorite)(results[1]));
            nRowsRetrieved = ((int)(results[2]));
            strQryToken = ((string)(results[3]));
            // The int status is returned as the server sent it; this method does not interpret it
            // or raise on any value.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The doubled "Begin" joins the asynchronous-pattern prefix to the operation name
        /// BeginHistoryFavoriteQuery. The ref parameters become plain inputs here, and their
        /// updated values can only be read through the matching End call.
        /// </summary>
        public System.IAsyncResult BeginBeginHistoryFavoriteQuery(VaultLib.VaultHistoryFavorite vhFav, int nRowLimit, int nRowsRetrieved, string strQryToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BeginHistoryFavoriteQuery", new object[] {
                        vhFav,
                        nRowLimit,
                        nRowsRetrieved,
                        strQryToken}, callback, asyncState);
        }
        
        /// <summary>
        /// Takes the IAsyncResult returned by BeginBeginHistoryFavoriteQuery. EndInvoke waits for
        /// the call if it is still running and rethrows any failure from it. The slot indices are
        /// the same as in the blocking form.
        /// </summary>
        public int EndBeginHistoryFavoriteQuery(System.IAsyncResult asyncResult, out VaultLib.VaultHistoryFavorite vhFav, out int nRowsRetrieved, out string strQryToken) {
            object[] results = this.EndInvoke(asyncResult);
            vhFav = ((VaultLib.VaultHistoryFavorite)(results[1]));
            nRowsRetrieved = ((int)(results[2]));
            strQryToken = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState, so the call cannot be singled out
        /// later by a state object such as the one CancelAsync takes.
        /// </summary>
        public void BeginHistoryFavoriteQueryAsync(VaultLib.VaultHistoryFavorite vhFav, int nRowLimit, int nRowsRetrieved, string strQryToken) {
            this.BeginHistoryFavoriteQueryAsync(vhFav, nRowLimit, nRowsRetrieved, strQryToken, null);
        }
        
        /// <summary>
        /// Event-based form: returns at once, and the outcome reaches subscribers of
        /// BeginHistoryFavoriteQueryCompleted rather than the caller's variables.
        /// </summary>
        public void BeginHistoryFavoriteQueryAsync(VaultLib.VaultHistoryFavorite vhFav, int nRowLimit, int nRowsRetrieved, string strQryToken, object userState) {
            // The callback delegate is built on the first Async call and kept in a field, so every
            // later call on this proxy instance reuses the same delegate.
            if ((this.BeginHistoryFavoriteQueryOperationCompleted == null)) {
                this.BeginHistoryFavoriteQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginHistoryFavoriteQueryOperationCompleted);
            }
            // Because the arguments are passed by value, the updated favorite, row count and token
            // are never written back to the caller; they exist only in the completion data handed
            // to the callback.
            this.InvokeAsync("BeginHistoryFavoriteQuery", new object[] {
                        vhFav,
                        nRowLimit,
                        nRowsRetrieved,
                        strQryToken}, this.BeginHistoryFavoriteQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called through the SendOrPostCallback once InvokeAsync finishes, whether the call
        /// succeeded, failed or was cancelled.
        /// </summary>
        private void OnBeginHistoryFavoriteQueryOperationCompleted(object arg) {
            // With no subscriber attached, the completion and its results are dropped.
            if ((this.BeginHistoryFavoriteQueryCompleted != null)) {
                // The base class always hands this callback an InvokeCompletedEventArgs, so the
                // cast matches what InvokeAsync supplies.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are forwarded alongside Results, so a handler has to check
                // them before trusting the returned values.
                this.BeginHistoryFavoriteQueryCompleted(this, new BeginHistoryFavoriteQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike the favorite form, the request object is passed by value and never replaced; only
        /// the row count and token come back.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginHistoryQuery", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginHistoryQuery(VaultLib.VaultHistoryQueryRequest reqHQ, int nRowLimit, ref int nRowsRetrieved, ref string strQryToken) {
            // The response array has three slots: [0] status, [1] rows retrieved, [2] token; reqHQ
            // and nRowLimit are inputs only.
            object[] results = this.Invoke("BeginHistoryQuery", new object[] {
                        reqHQ,
                        nRowLimit,
                        nRowsRetrieved,
                        strQryToken});
            // These indices are one lower than in BeginHistoryFavoriteQuery because there is no
            // returned favorite at slot 1.
            nRowsRetrieved = ((int)(results[1]));
            strQryToken = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the asynchronous pattern for BeginHistoryQuery; pair it with
        /// EndBeginHistoryQuery, not with EndHistoryQuery, which is a separate server operation.
        /// </summary>
        public System.IAsyncResult BeginBeginHistoryQuery(VaultLib.VaultHistoryQueryRequest reqHQ, int nRowLimit, int nRowsRetrieved, string strQryToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BeginHistoryQuery", new object[] {
                        reqHQ,
                        nRowLimit,
                        nRowsRetrieved,
                        strQryToken}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BeginBeginHistoryQuery finishes, rethrows any failure,
        /// then reads the same slots as the blocking form.
        /// </summary>
        public int EndBeginHistoryQuery(System.IAsyncResult asyncResult, out int nRowsRetrieved, out string strQryToken) {
            object[] results = this.EndInvoke(asyncResult);
            nRowsRetrieved = ((int)(results[1]));
            strQryToken = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void BeginHistoryQueryAsync(VaultLib.VaultHistoryQueryRequest reqHQ, int nRowLimit, int nRowsRetrieved, string strQryToken) {
            this.BeginHistoryQueryAsync(reqHQ, nRowLimit, nRowsRetrieved, strQryToken, null);
        }
        
        /// <summary>
        /// Shares the lazily created BeginHistoryQueryOperationCompleted delegate with every other
        /// call to this method on the same instance.
        /// </summary>
        public void BeginHistoryQueryAsync(VaultLib.VaultHistoryQueryRequest reqHQ, int nRowLimit, int nRowsRetrieved, string strQryToken, object userState) {
            if ((this.BeginHistoryQueryOperationCompleted == null)) {
                this.BeginHistoryQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginHistoryQueryOperationCompleted);
            }
            // Row count and token arrive only through the completion event, since nothing here is
            // passed by reference.
            this.InvokeAsync("BeginHistoryQuery", new object[] {
                        reqHQ,
                        nRowLimit,
                        nRowsRetrieved,
                        strQryToken}, this.BeginHistoryQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises beginHistoryQueryCompleted only when a handler is attached. Otherwise the completion is ignored.
        /// </summary>
        private void OnBeginHistoryQueryOperationCompleted(object arg) {
            if ((this.beginHistoryQueryCompleted != null)) {
                // The arg object comes from InvokeAsync and carries the raw result array, error,
                // cancel flag and user state.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.beginHistoryQueryCompleted(this, new BeginHistoryQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches rows from an open query identified by strQryToken, using the bounds nStart and
        /// nEnd as given; this proxy does not check or adjust them.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetHistoryQueryItems", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetHistoryQueryItems(string strQryToken, int nStart, int nEnd, ref VaultLib.VaultHistoryItem[] vhiItems) {
            // Whatever vhiItems holds is serialized into the request as well, so passing a large
            // existing array adds to the message size. The response array has two slots: [0]
            // status and [1] the item array.
            object[] results = this.Invoke("GetHistoryQueryItems", new object[] {
                        strQryToken,
                        nStart,
                        nEnd,
                        vhiItems});
            // The caller's array reference is replaced with the array from the response, so its
            // length follows what the server returned, not what was passed in.
            vhiItems = ((VaultLib.VaultHistoryItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The item array is an input here; the fetched rows come back only through
        /// EndGetHistoryQueryItems.
        /// </summary>
        public System.IAsyncResult BeginGetHistoryQueryItems(string strQryToken, int nStart, int nEnd, VaultLib.VaultHistoryItem[] vhiItems, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHistoryQueryItems", new object[] {
                        strQryToken,
                        nStart,
                        nEnd,
                        vhiItems}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginGetHistoryQueryItems; any failure from the call
        /// is rethrown here.
        /// </summary>
        public int EndGetHistoryQueryItems(System.IAsyncResult asyncResult, out VaultLib.VaultHistoryItem[] vhiItems) {
            object[] results = this.EndInvoke(asyncResult);
            vhiItems = ((VaultLib.VaultHistoryItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetHistoryQueryItemsAsync(string strQryToken, int nStart, int nEnd, VaultLib.VaultHistoryItem[] vhiItems) {
            this.GetHistoryQueryItemsAsync(strQryToken, nStart, nEnd, vhiItems, null);
        }
        
        /// <summary>
        /// The completion delegate is created once per instance and then reused.
        /// </summary>
        public void GetHistoryQueryItemsAsync(string strQryToken, int nStart, int nEnd, VaultLib.VaultHistoryItem[] vhiItems, object userState) {
            if ((this.GetHistoryQueryItemsOperationCompleted == null)) {
                this.GetHistoryQueryItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHistoryQueryItemsOperationCompleted);
            }
            // Fetched rows are delivered only in the completion event's arguments.
            this.InvokeAsync("GetHistoryQueryItems", new object[] {
                        strQryToken,
                        nStart,
                        nEnd,
                        vhiItems}, this.GetHistoryQueryItemsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getHistoryQueryItemsCompleted only when a handler is attached. The fetched items reach the handler inside
        /// the event arguments.
        /// </summary>
        private void OnGetHistoryQueryItemsOperationCompleted(object arg) {
            if ((this.getHistoryQueryItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHistoryQueryItemsCompleted(this, new GetHistoryQueryItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only the token and gets back a status code; no other values are returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/EndHistoryQuery", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EndHistoryQuery(string strQryToken) {
            object[] results = this.Invoke("EndHistoryQuery", new object[] {
                        strQryToken});
            // With a single input and no ref or out parameters, the response array holds only the
            // status at slot 0.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the asynchronous pattern for the EndHistoryQuery operation.
        /// </summary>
        public System.IAsyncResult BeginEndHistoryQuery(string strQryToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EndHistoryQuery", new object[] {
                        strQryToken}, callback, asyncState);
        }
        
        /// <summary>
        /// The doubled "End" is the asynchronous-pattern prefix plus the operation name; this
        /// completes BeginEndHistoryQuery and returns its status.
        /// </summary>
        public int EndEndHistoryQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void EndHistoryQueryAsync(string strQryToken) {
            this.EndHistoryQueryAsync(strQryToken, null);
        }
        
        /// <summary>
        /// Reuses the lazily built EndHistoryQueryOperationCompleted delegate across calls on this
        /// instance.
        /// </summary>
        public void EndHistoryQueryAsync(string strQryToken, object userState) {
            if ((this.EndHistoryQueryOperationCompleted == null)) {
                this.EndHistoryQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEndHistoryQueryOperationCompleted);
            }
            // The status code reaches subscribers only through the completion event.
            this.InvokeAsync("EndHistoryQuery", new object[] {
                        strQryToken}, this.EndHistoryQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises endHistoryQueryCompleted only when a handler is attached.
        /// </summary>
        private void OnEndHistoryQueryOperationCompleted(object arg) {
            if ((this.endHistoryQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.endHistoryQueryCompleted(this, new EndHistoryQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Version-history counterpart of BeginHistoryFavoriteQuery that adds a repository id and a
        /// 64-bit starting version to the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginVersionHistoryFavoriteQuery", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginVersionHistoryFavoriteQuery(ref VaultLib.VaultHistoryFavorite hfav, int nRepID, int nRowLimit, long nStartVersion, ref int nRowsRetrieved, ref string strQryToken) {
            // Six values are sent, but only four come back: [0] status, [1] favorite, [2] rows
            // retrieved, [3] token. nRepID, nRowLimit and nStartVersion are inputs only and have
            // no slot in the response.
            object[] results = this.Invoke("BeginVersionHistoryFavoriteQuery", new object[] {
                        hfav,
                        nRepID,
                        nRowLimit,
                        nStartVersion,
                        nRowsRetrieved,
                        strQryToken});
            // As in the non-version form, the caller's favorite variable is replaced by a freshly
            // deserialized object.
            hfav = ((VaultLib.VaultHistoryFavorite)(results[1]));
            nRowsRetrieved = ((int)(results[2]));
            strQryToken = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The three ref values of the blocking form are plain inputs here; their updated values
        /// are read back through EndBeginVersionHistoryFavoriteQuery.
        /// </summary>
        public System.IAsyncResult BeginBeginVersionHistoryFavoriteQuery(VaultLib.VaultHistoryFavorite hfav, int nRepID, int nRowLimit, long nStartVersion, int nRowsRetrieved, string strQryToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BeginVersionHistoryFavoriteQuery", new object[] {
                        hfav,
                        nRepID,
                        nRowLimit,
                        nStartVersion,
                        nRowsRetrieved,
                        strQryToken}, callback, asyncState);
        }
        
        /// <summary>
        /// Uses the same slot indices as the blocking form and rethrows any failure from the call.
        /// </summary>
        public int EndBeginVersionHistoryFavoriteQuery(System.IAsyncResult asyncResult, out VaultLib.VaultHistoryFavorite hfav, out int nRowsRetrieved, out string strQryToken) {
            object[] results = this.EndInvoke(asyncResult);
            hfav = ((VaultLib.VaultHistoryFavorite)(results[1]));
            nRowsRetrieved = ((int)(results[2]));
            strQryToken = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void BeginVersionHistoryFavoriteQueryAsync(VaultLib.VaultHistoryFavorite hfav, int nRepID, int nRowLimit, long nStartVersion, int nRowsRetrieved, string strQryToken) {
            this.BeginVersionHistoryFavoriteQueryAsync(hfav, nRepID, nRowLimit, nStartVersion, nRowsRetrieved, strQryToken, null);
        }
        
        /// <summary>
        /// The completion delegate is created on the first call and kept for later ones.
        /// </summary>
        public void BeginVersionHistoryFavoriteQueryAsync(VaultLib.VaultHistoryFavorite hfav, int nRepID, int nRowLimit, long nStartVersion, int nRowsRetrieved, string strQryToken, object userState) {
            if ((this.BeginVersionHistoryFavoriteQueryOperationCompleted == null)) {
                this.BeginVersionHistoryFavoriteQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginVersionHistoryFavoriteQueryOperationCompleted);
            }
            // Argument order in this array must match the order of the blocking method's
            // parameters, because the values are bound to the wrapped request by position.
            this.InvokeAsync("BeginVersionHistoryFavoriteQuery", new object[] {
                        hfav,
                        nRepID,
                        nRowLimit,
                        nStartVersion,
                        nRowsRetrieved,
                        strQryToken}, this.BeginVersionHistoryFavoriteQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises beginVersionHistoryFavoriteQueryCompleted only when a handler is attached.
        /// </summary>
        private void OnBeginVersionHistoryFavoriteQueryOperationCompleted(object arg) {
            if ((this.beginVersionHistoryFavoriteQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.beginVersionHistoryFavoriteQueryCompleted(this, new BeginVersionHistoryFavoriteQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Parameter order differs from BeginHistoryQuery: the repository id, row limit and start
        /// version come before the request object.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginVersionHistoryQuery", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginVersionHistoryQuery(int nRepID, int nRowLimit, long nStartVersion, VaultLib.VaultHistoryQueryRequest hqr, ref int nRowsRetrieved, ref string strQryToken) {
            // The response array has three slots: [0] status, [1] rows retrieved, [2] token. The
            // query request is sent but never returned.
            object[] results = this.Invoke("BeginVersionHistoryQuery", new object[] {
                        nRepID,
                        nRowLimit,
                        nStartVersion,
                        hqr,
                        nRowsRetrieved,
                        strQryToken});
            nRowsRetrieved = ((int)(results[1]));
            strQryToken = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The ref values become plain inputs; read the updated count and token through
        /// EndBeginVersionHistoryQuery.
        /// </summary>
        public System.IAsyncResult BeginBeginVersionHistoryQuery(int nRepID, int nRowLimit, long nStartVersion, VaultLib.VaultHistoryQueryRequest hqr, int nRowsRetrieved, string strQryToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BeginVersionHistoryQuery", new object[] {
                        nRepID,
                        nRowLimit,
                        nStartVersion,
                        hqr,
                        nRowsRetrieved,
                        strQryToken}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the matching Begin call, rethrows its failure if any, and reads slots 1 and 2.
        /// </summary>
        public int EndBeginVersionHistoryQuery(System.IAsyncResult asyncResult, out int nRowsRetrieved, out string strQryToken) {
            object[] results = this.EndInvoke(asyncResult);
            nRowsRetrieved = ((int)(results[1]));
            strQryToken = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void BeginVersionHistoryQueryAsync(int nRepID, int nRowLimit, long nStartVersion, VaultLib.VaultHistoryQueryRequest hqr, int nRowsRetrieved, string strQryToken) {
            this.BeginVersionHistoryQueryAsync(nRepID, nRowLimit, nStartVersion, hqr, nRowsRetrieved, strQryToken, null);
        }
        
        /// <summary>
        /// Reuses the lazily created BeginVersionHistoryQueryOperationCompleted delegate.
        /// </summary>
        public void BeginVersionHistoryQueryAsync(int nRepID, int nRowLimit, long nStartVersion, VaultLib.VaultHistoryQueryRequest hqr, int nRowsRetrieved, string strQryToken, object userState) {
            if ((this.BeginVersionHistoryQueryOperationCompleted == null)) {
                this.BeginVersionHistoryQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginVersionHistoryQueryOperationCompleted);
            }
            // Values are bound by position, so this order must stay in step with the blocking
            // method's parameter list.
            this.InvokeAsync("BeginVersionHistoryQuery", new object[] {
                        nRepID,
                        nRowLimit,
                        nStartVersion,
                        hqr,
                        nRowsRetrieved,
                        strQryToken}, this.BeginVersionHistoryQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises beginVersionHistoryQueryCompleted only when a handler is attached.
        /// </summary>
        private void OnBeginVersionHistoryQueryOperationCompleted(object arg) {
            if ((this.beginVersionHistoryQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.beginVersionHistoryQueryCompleted(this, new BeginVersionHistoryQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same paging shape as GetHistoryQueryItems, but the rows are VaultTxHistoryItem values
        /// belonging to a version-history query token.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetVersionHistoryQueryItems", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetVersionHistoryQueryItems(string strQryToken, int nStart, int nEnd, ref VaultLib.VaultTxHistoryItem[] vthiItems) {
            // The existing contents of vthiItems are sent with the request. The response holds [0]
            // status and [1] the new array.
            object[] results = this.Invoke("GetVersionHistoryQueryItems", new object[] {
                        strQryToken,
                        nStart,
                        nEnd,
                        vthiItems});
            // The caller's array reference is replaced by the one from the response.
            vthiItems = ((VaultLib.VaultTxHistoryItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The item array goes out as an input only; fetched rows come back through
        /// EndGetVersionHistoryQueryItems.
        /// </summary>
        public System.IAsyncResult BeginGetVersionHistoryQueryItems(string strQryToken, int nStart, int nEnd, VaultLib.VaultTxHistoryItem[] vthiItems, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetVersionHistoryQueryItems", new object[] {
                        strQryToken,
                        nStart,
                        nEnd,
                        vthiItems}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginGetVersionHistoryQueryItems; failures are
        /// rethrown here.
        /// </summary>
        public int EndGetVersionHistoryQueryItems(System.IAsyncResult asyncResult, out VaultLib.VaultTxHistoryItem[] vthiItems) {
            object[] results = this.EndInvoke(asyncResult);
            vthiItems = ((VaultLib.VaultTxHistoryItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetVersionHistoryQueryItemsAsync(string strQryToken, int nStart, int nEnd, VaultLib.VaultTxHistoryItem[] vthiItems) {
            this.GetVersionHistoryQueryItemsAsync(strQryToken, nStart, nEnd, vthiItems, null);
        }
        
        /// <summary>
        /// The completion delegate is built once per instance.
        /// </summary>
        public void GetVersionHistoryQueryItemsAsync(string strQryToken, int nStart, int nEnd, VaultLib.VaultTxHistoryItem[] vthiItems, object userState) {
            if ((this.GetVersionHistoryQueryItemsOperationCompleted == null)) {
                this.GetVersionHistoryQueryItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionHistoryQueryItemsOperationCompleted);
            }
            // The fetched rows reach subscribers only through the completion event.
            this.InvokeAsync("GetVersionHistoryQueryItems", new object[] {
                        strQryToken,
                        nStart,
                        nEnd,
                        vthiItems}, this.GetVersionHistoryQueryItemsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getVersionHistoryQueryItemsCompleted only when a handler is attached.
        /// </summary>
        private void OnGetVersionHistoryQueryItemsOperationCompleted(object arg) {
            if ((this.getVersionHistoryQueryItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getVersionHistoryQueryItemsCompleted(this, new GetVersionHistoryQueryItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Version-history counterpart of EndHistoryQuery: sends the token and returns only a
        /// status code.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/EndVersionHistoryQuery", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EndVersionHistoryQuery(string strQryToken) {
            object[] results = this.Invoke("EndVersionHistoryQuery", new object[] {
                        strQryToken});
            // The response array holds only the status at slot 0.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the asynchronous pattern for the EndVersionHistoryQuery operation.
        /// </summary>
        public System.IAsyncResult BeginEndVersionHistoryQuery(string strQryToken, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EndVersionHistoryQuery", new object[] {
                        strQryToken}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes BeginEndVersionHistoryQuery and returns its status, rethrowing any failure.
        /// </summary>
        public int EndEndVersionHistoryQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void EndVersionHistoryQueryAsync(string strQryToken) {
            this.EndVersionHistoryQueryAsync(strQryToken, null);
        }
        
        /// <summary>
        /// Reuses the lazily created EndVersionHistoryQueryOperationCompleted delegate.
        /// </summary>
        public void EndVersionHistoryQueryAsync(string strQryToken, object userState) {
            if ((this.EndVersionHistoryQueryOperationCompleted == null)) {
                this.EndVersionHistoryQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEndVersionHistoryQueryOperationCompleted);
            }
            this.InvokeAsync("EndVersionHistoryQuery", new object[] {
                        strQryToken}, this.EndVersionHistoryQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises endVersionHistoryQueryCompleted only when a handler is attached.
        /// </summary>
        private void OnEndVersionHistoryQueryOperationCompleted(object arg) {
            if ((this.endVersionHistoryQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.endVersionHistoryQueryCompleted(this, new EndVersionHistoryQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a repository id, two 64-bit ids and the new comment text. Nothing is passed by
        /// reference, so the only result is the status code.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/UpdateTxComment", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UpdateTxComment(int nRepID, long nTxID, long nObjVerID, string newComment) {
            // Values are bound by position, so the order repository, transaction, object version,
            // comment must match the server's parameter order.
            object[] results = this.Invoke("UpdateTxComment", new object[] {
                        nRepID,
                        nTxID,
                        nObjVerID,
                        newComment});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the asynchronous pattern for UpdateTxComment.
        /// </summary>
        public System.IAsyncResult BeginUpdateTxComment(int nRepID, long nTxID, long nObjVerID, string newComment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateTxComment", new object[] {
                        nRepID,
                        nTxID,
                        nObjVerID,
                        newComment}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the status from slot 0 of the completed call and rethrows any failure.
        /// </summary>
        public int EndUpdateTxComment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void UpdateTxCommentAsync(int nRepID, long nTxID, long nObjVerID, string newComment) {
            this.UpdateTxCommentAsync(nRepID, nTxID, nObjVerID, newComment, null);
        }
        
        /// <summary>
        /// The completion delegate is created once and shared by later calls on this instance.
        /// </summary>
        public void UpdateTxCommentAsync(int nRepID, long nTxID, long nObjVerID, string newComment, object userState) {
            if ((this.UpdateTxCommentOperationCompleted == null)) {
                this.UpdateTxCommentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateTxCommentOperationCompleted);
            }
            this.InvokeAsync("UpdateTxComment", new object[] {
                        nRepID,
                        nTxID,
                        nObjVerID,
                        newComment}, this.UpdateTxCommentOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises updateTxCommentCompleted only when a handler is attached.
        /// </summary>
        private void OnUpdateTxCommentOperationCompleted(object arg) {
            if ((this.updateTxCommentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updateTxCommentCompleted(this, new UpdateTxCommentCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Out parameters are not serialized into the request, so only the repository id and
        /// transaction id are sent; the user id, login, comment and detail rows come back only in
        /// the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetTxItemDetail", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetTxItemDetail(int nRepID, long nTxID, out int nTxUserID, out string strTxUserLogin, out string strChangeSetComment, out VaultLib.VaultTxDetailHistoryItem[] vtdhiItems) {
            // The request array has two entries, while the response has five: [0] status, [1] user
            // id, [2] login, [3] comment, [4] detail items.
            object[] results = this.Invoke("GetTxItemDetail", new object[] {
                        nRepID,
                        nTxID});
            // Each out parameter is assigned from its slot in turn; a response whose slot types
            // differ from these casts would throw InvalidCastException here.
            nTxUserID = ((int)(results[1]));
            strTxUserLogin = ((string)(results[2]));
            strChangeSetComment = ((string)(results[3]));
            vtdhiItems = ((VaultLib.VaultTxDetailHistoryItem[])(results[4]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Because the blocking form has only out parameters beyond the two ids, the Begin form
        /// needs no placeholder values.
        /// </summary>
        public System.IAsyncResult BeginGetTxItemDetail(int nRepID, long nTxID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetTxItemDetail", new object[] {
                        nRepID,
                        nTxID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same five slots as the blocking form after waiting for the call started by
        /// BeginGetTxItemDetail.
        /// </summary>
        public int EndGetTxItemDetail(System.IAsyncResult asyncResult, out int nTxUserID, out string strTxUserLogin, out string strChangeSetComment, out VaultLib.VaultTxDetailHistoryItem[] vtdhiItems) {
            object[] results = this.EndInvoke(asyncResult);
            nTxUserID = ((int)(results[1]));
            strTxUserLogin = ((string)(results[2]));
            strChangeSetComment = ((string)(results[3]));
            vtdhiItems = ((VaultLib.VaultTxDetailHistoryItem[])(results[4]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Forwards with a null userState.
        /// </summary>
        public void GetTxItemDetailAsync(int nRepID, long nTxID) {
            this.GetTxItemDetailAsync(nRepID, nTxID, null);
        }
        
        /// <summary>
        /// Reuses the lazily created GetTxItemDetailOperationCompleted delegate.
        /// </summary>
        public void GetTxItemDetailAsync(int nRepID, long nTxID, object userState) {
            if ((this.GetTxItemDetailOperationCompleted == null)) {
                this.GetTxItemDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTxItemDetailOperationCompleted);
            }
            // Only the two ids are sent; every returned value comes through the completion event.
            this.InvokeAsync("GetTxItemDetail", new object[] {
                        nRepID,
                        nTxID}, this.GetTxItemDetailOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getTxItemDetailCompleted only when a handler is attached. The user, comment and detail rows reach the
        /// handler inside the event arguments.
        /// </summary>
        private void OnGetTxItemDetailOperationCompleted(object arg) {
            if ((this.getTxItemDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getTxItemDetailCompleted(this, new GetTxItemDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
