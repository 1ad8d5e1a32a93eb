/*
 * Wraps the vault web service's serial-number, tree-revision-origin, ping, session, label-query,
 * merge-history, label-structure, folder-entry and label-promotion operations as SOAP calls on the
 * same client object. Most operations come in three forms: a blocking call through Invoke, a
 * Begin/End pair through BeginInvoke and EndInvoke, and an event-based form through InvokeAsync
 * that reports through a lazily built SendOrPostCallback and a completion handler. Every reply
 * comes back as an object array with the int status at index 0 and the out or ref values after it,
 * in signature order. All operations except Ping send the VaultAuthValue member as a SOAP header.
 * Label queries run in order: BeginLabelQuery yields a token, GetLabelQueryItems reads with it,
 * and EndLabelQuery takes it back. The warning for undocumented public members is switched off
 * across the file and restored at its end.
 */
#pragma warning disable 1591

namespace VaultClientNetLib.ClientService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using VaultLib;

    
    /// <remarks/>
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        public void ListSerialNumsAsync(string[] SNs) {
            // Passes a null userState, so the completion args carry a null UserState and
            // overlapping ListSerialNums calls can't be told apart by state.
            this.ListSerialNumsAsync(SNs, null);
        }
        
        /// <remarks/>
        public void ListSerialNumsAsync(string[] SNs, object userState) {
            // The callback delegate is built on first use and kept in the field, so later calls
            // reuse it instead of creating one per request.
            if ((this.ListSerialNumsOperationCompleted == null)) {
                this.ListSerialNumsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListSerialNumsOperationCompleted);
            }
            // SNs is the only request part; the reply reaches OnListSerialNumsOperationCompleted
            // through the stored callback rather than the caller's thread waiting on it.
            this.InvokeAsync("ListSerialNums", new object[] {
                        SNs}, this.ListSerialNumsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The reply is raised only when the listSerialNumsCompleted handler is set. If nothing is subscribed, the
        /// result, including any error, is dropped without notice.
        /// </summary>
        private void OnListSerialNumsOperationCompleted(object arg) {
            if ((this.listSerialNumsCompleted != null)) {
                // InvokeAsync hands the callback its InvokeCompletedEventArgs as a plain object,
                // so it is cast back before its parts are read.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The whole Results array is passed on, so the event args see the same layout as a
                // blocking call; Error and Cancelled are forwarded too, so a failed call reaches
                // the handler as data instead of as a thrown exception.
                this.listSerialNumsCompleted(this, new ListSerialNumsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListOldSerialNums", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListOldSerialNums(ref string[] SNs) {
            // Because SNs is ref, the caller's current array goes out as the single request part
            // and the reply's array later takes its place.
            object[] results = this.Invoke("ListOldSerialNums", new object[] {
                        SNs});
            // SNs is overwritten from index 1 before the status is read, so the caller gets the
            // reply array whatever status value the service sends.
            SNs = ((string[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListOldSerialNums(string[] SNs, System.AsyncCallback callback, object asyncState) {
            // Unlike the blocking form, SNs is taken by value here; its replacement comes back
            // only through EndListOldSerialNums.
            return this.BeginInvoke("ListOldSerialNums", new object[] {
                        SNs}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListOldSerialNums(System.IAsyncResult asyncResult, out string[] SNs) {
            // EndInvoke waits for the call started by BeginListOldSerialNums if it is still
            // running, and any failure of that call surfaces here as an exception.
            object[] results = this.EndInvoke(asyncResult);
            SNs = ((string[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListOldSerialNumsAsync(string[] SNs) {
            this.ListOldSerialNumsAsync(SNs, null);
        }
        
        /// <remarks/>
        public void ListOldSerialNumsAsync(string[] SNs, object userState) {
            if ((this.ListOldSerialNumsOperationCompleted == null)) {
                this.ListOldSerialNumsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListOldSerialNumsOperationCompleted);
            }
            // The array still goes out as a request part, but the reply array reaches the caller
            // only through the completed event args, never through the argument.
            this.InvokeAsync("ListOldSerialNums", new object[] {
                        SNs}, this.ListOldSerialNumsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The reply is raised through listOldSerialNumsCompleted only when it is set. Results and errors from
        /// ListOldSerialNumsAsync are otherwise discarded.
        /// </summary>
        private void OnListOldSerialNumsOperationCompleted(object arg) {
            if ((this.listOldSerialNumsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listOldSerialNumsCompleted(this, new ListOldSerialNumsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetObjVerIDTreeRevOrigin", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetObjVerIDTreeRevOrigin(int nRepID, long[] nObjVerIDs, ref long[] nOriginTreeRevIDs) {
            // nOriginTreeRevIDs is ref, so it is sent as the third part and also read back; for
            // example, passing an empty array sends it, and the array at index 1 of the reply
            // replaces it.
            object[] results = this.Invoke("GetObjVerIDTreeRevOrigin", new object[] {
                        nRepID,
                        nObjVerIDs,
                        nOriginTreeRevIDs});
            // Index 1 is the only returned value besides the status; nRepID and nObjVerIDs are
            // input only and are left as the caller gave them.
            nOriginTreeRevIDs = ((long[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetObjVerIDTreeRevOrigin(int nRepID, long[] nObjVerIDs, long[] nOriginTreeRevIDs, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes the ref array by value and sends it; its replacement is handed
            // out only by EndGetObjVerIDTreeRevOrigin.
            return this.BeginInvoke("GetObjVerIDTreeRevOrigin", new object[] {
                        nRepID,
                        nObjVerIDs,
                        nOriginTreeRevIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetObjVerIDTreeRevOrigin(System.IAsyncResult asyncResult, out long[] nOriginTreeRevIDs) {
            object[] results = this.EndInvoke(asyncResult);
            // If the reply holds no array, this yields null rather than an exception, because
            // casting null to a reference type succeeds.
            nOriginTreeRevIDs = ((long[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetObjVerIDTreeRevOriginAsync(int nRepID, long[] nObjVerIDs, long[] nOriginTreeRevIDs) {
            this.GetObjVerIDTreeRevOriginAsync(nRepID, nObjVerIDs, nOriginTreeRevIDs, null);
        }
        
        /// <remarks/>
        public void GetObjVerIDTreeRevOriginAsync(int nRepID, long[] nObjVerIDs, long[] nOriginTreeRevIDs, object userState) {
            if ((this.GetObjVerIDTreeRevOriginOperationCompleted == null)) {
                this.GetObjVerIDTreeRevOriginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetObjVerIDTreeRevOriginOperationCompleted);
            }
            // Sends the same three parts in the same order as the blocking call; the array reaches
            // the handler through the Results array at index 1.
            this.InvokeAsync("GetObjVerIDTreeRevOrigin", new object[] {
                        nRepID,
                        nObjVerIDs,
                        nOriginTreeRevIDs}, this.GetObjVerIDTreeRevOriginOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no getObjVerIDTreeRevOriginCompleted handler attached, the returned array from GetObjVerIDTreeRevOriginAsync is
        /// dropped.
        /// </summary>
        private void OnGetObjVerIDTreeRevOriginOperationCompleted(object arg) {
            if ((this.getObjVerIDTreeRevOriginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getObjVerIDTreeRevOriginCompleted(this, new GetObjVerIDTreeRevOriginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/Ping", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Ping() {
            // Ping carries no arguments and is the only operation here without the VaultAuthValue
            // SOAP header, so no auth value goes out with it; the int at index 0 is its whole
            // reply.
            object[] results = this.Invoke("Ping", new object[0]);
            // Unboxing to int throws NullReferenceException if the reply slot is null and
            // InvalidCastException if it holds another type.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginPing(System.AsyncCallback callback, object asyncState) {
            // Lets the caller start Ping and collect its status later through the IAsyncResult, by
            // a wait handle or by the callback, while it keeps working.
            return this.BeginInvoke("Ping", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndPing(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void PingAsync() {
            this.PingAsync(null);
        }
        
        /// <remarks/>
        public void PingAsync(object userState) {
            if ((this.PingOperationCompleted == null)) {
                this.PingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPingOperationCompleted);
            }
            // Like the blocking form, an empty argument array is sent; only the status comes back
            // through the completion args.
            this.InvokeAsync("Ping", new object[0], this.PingOperationCompleted, userState);
        }
        
        /// <summary>
        /// pingCompleted must be set before PingAsync completes, or the reply is lost.
        /// </summary>
        private void OnPingOperationCompleted(object arg) {
            if ((this.pingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.pingCompleted(this, new PingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ValidateSession", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ValidateSession() {
            // ValidateSession sends no body arguments either; unlike Ping it carries the
            // VaultAuthValue header, which is the only per-call input it gives the service.
            object[] results = this.Invoke("ValidateSession", new object[0]);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginValidateSession(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ValidateSession", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndValidateSession(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateSessionAsync() {
            this.ValidateSessionAsync(null);
        }
        
        /// <remarks/>
        public void ValidateSessionAsync(object userState) {
            if ((this.ValidateSessionOperationCompleted == null)) {
                this.ValidateSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateSessionOperationCompleted);
            }
            // The status reaches the handler inside the Results array at index 0, just as the
            // blocking call reads it.
            this.InvokeAsync("ValidateSession", new object[0], this.ValidateSessionOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a validateSessionCompleted handler, a failed ValidateSessionAsync call goes unreported.
        /// </summary>
        private void OnValidateSessionOperationCompleted(object arg) {
            if ((this.validateSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.validateSessionCompleted(this, new ValidateSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginLabelQuery", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginLabelQuery(int nRepID, string strItemPath, long nObjID, bool bGetRecursive, bool bGetInherited, ushort nObjTypeFlags, long nRowLimit, out long nRowsRetrieved, out long nRowsRetrievedRecursive, out string strQryToken) {
            // Seven request parts in parameter order; the three out parameters are not sent, only
            // read back from the reply.
            object[] results = this.Invoke("BeginLabelQuery", new object[] {
                        nRepID,
                        strItemPath,
                        nObjID,
                        bGetRecursive,
                        bGetInherited,
                        nObjTypeFlags,
                        nRowLimit});
            // Reply layout: index 0 status, 1 rows retrieved, 2 recursive rows retrieved, 3 query
            // token; the casts below depend on exactly this order.
            nRowsRetrieved = ((long)(results[1]));
            nRowsRetrievedRecursive = ((long)(results[2]));
            // The token links later GetLabelQueryItems and EndLabelQuery calls to this query; a
            // reply without it casts to null without an exception, while a missing count would
            // throw on unboxing.
            strQryToken = ((string)(results[3]));
            // The status is returned after all out values are set, so the out arguments are filled
            // whatever status the service sends.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBeginLabelQuery(int nRepID, string strItemPath, long nObjID, bool bGetRecursive, bool bGetInherited, ushort nObjTypeFlags, long nRowLimit, System.AsyncCallback callback, object asyncState) {
            // BeginBeginLabelQuery is the asynchronous Begin prefix applied to an operation whose
            // own name starts with Begin; it starts BeginLabelQuery itself, not an extra step.
            return this.BeginInvoke("BeginLabelQuery", new object[] {
                        nRepID,
                        strItemPath,
                        nObjID,
                        bGetRecursive,
                        bGetInherited,
                        nObjTypeFlags,
                        nRowLimit}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndBeginLabelQuery(System.IAsyncResult asyncResult, out long nRowsRetrieved, out long nRowsRetrievedRecursive, out string strQryToken) {
            // Finishes the call begun by BeginBeginLabelQuery and unpacks the same four-slot
            // layout as the blocking method; a layout change must be made in both places.
            object[] results = this.EndInvoke(asyncResult);
            nRowsRetrieved = ((long)(results[1]));
            nRowsRetrievedRecursive = ((long)(results[2]));
            strQryToken = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void BeginLabelQueryAsync(int nRepID, string strItemPath, long nObjID, bool bGetRecursive, bool bGetInherited, ushort nObjTypeFlags, long nRowLimit) {
            this.BeginLabelQueryAsync(nRepID, strItemPath, nObjID, bGetRecursive, bGetInherited, nObjTypeFlags, nRowLimit, null);
        }
        
        /// <remarks/>
        public void BeginLabelQueryAsync(int nRepID, string strItemPath, long nObjID, bool bGetRecursive, bool bGetInherited, ushort nObjTypeFlags, long nRowLimit, object userState) {
            if ((this.BeginLabelQueryOperationCompleted == null)) {
                this.BeginLabelQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginLabelQueryOperationCompleted);
            }
            // The token from this form arrives only through the completed event args, at the same
            // index 3 as in the blocking reply.
            this.InvokeAsync("BeginLabelQuery", new object[] {
                        nRepID,
                        strItemPath,
                        nObjID,
                        bGetRecursive,
                        bGetInherited,
                        nObjTypeFlags,
                        nRowLimit}, this.BeginLabelQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// beginLabelQueryCompleted receives the token from BeginLabelQueryAsync. If it is not set, the token is lost and
        /// that query cannot be paged or ended through this path.
        /// </summary>
        private void OnBeginLabelQueryOperationCompleted(object arg) {
            if ((this.beginLabelQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.beginLabelQueryCompleted(this, new BeginLabelQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetLabelQueryItems", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetLabelQueryItems(string strQryToken, int nQueryResultSet, long nBegin, long nEnd, out VaultLib.VaultLabelItemX[] vliItems) {
            // The token picks the query; nQueryResultSet, nBegin and nEnd go out exactly as given,
            // with no range check on this side, so nEnd below nBegin or values past the rows
            // reported by BeginLabelQuery reach the service unchanged.
            object[] results = this.Invoke("GetLabelQueryItems", new object[] {
                        strQryToken,
                        nQueryResultSet,
                        nBegin,
                        nEnd});
            // vliItems comes from index 1; a reply without the items element makes it null, so
            // callers test for null before iterating.
            vliItems = ((VaultLib.VaultLabelItemX[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLabelQueryItems(string strQryToken, int nQueryResultSet, long nBegin, long nEnd, System.AsyncCallback callback, object asyncState) {
            // Same four request parts as the blocking call; the items come back only through
            // EndGetLabelQueryItems.
            return this.BeginInvoke("GetLabelQueryItems", new object[] {
                        strQryToken,
                        nQueryResultSet,
                        nBegin,
                        nEnd}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetLabelQueryItems(System.IAsyncResult asyncResult, out VaultLib.VaultLabelItemX[] vliItems) {
            object[] results = this.EndInvoke(asyncResult);
            vliItems = ((VaultLib.VaultLabelItemX[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetLabelQueryItemsAsync(string strQryToken, int nQueryResultSet, long nBegin, long nEnd) {
            this.GetLabelQueryItemsAsync(strQryToken, nQueryResultSet, nBegin, nEnd, null);
        }
        
        /// <remarks/>
        public void GetLabelQueryItemsAsync(string strQryToken, int nQueryResultSet, long nBegin, long nEnd, object userState) {
            if ((this.GetLabelQueryItemsOperationCompleted == null)) {
                this.GetLabelQueryItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLabelQueryItemsOperationCompleted);
            }
            // The items page travels inside the Results array handed to the completed event args,
            // at index 1 as in the blocking call.
            this.InvokeAsync("GetLabelQueryItems", new object[] {
                        strQryToken,
                        nQueryResultSet,
                        nBegin,
                        nEnd}, this.GetLabelQueryItemsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a getLabelQueryItemsCompleted handler, the page of items is discarded.
        /// </summary>
        private void OnGetLabelQueryItemsOperationCompleted(object arg) {
            if ((this.getLabelQueryItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLabelQueryItemsCompleted(this, new GetLabelQueryItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/EndLabelQuery", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EndLabelQuery(string strQryToken) {
            // Only the token is sent and only the int status comes back; the token is not cleared
            // or changed on the client side.
            object[] results = this.Invoke("EndLabelQuery", new object[] {
                        strQryToken});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEndLabelQuery(string strQryToken, System.AsyncCallback callback, object asyncState) {
            // BeginEndLabelQuery and EndEndLabelQuery follow the same doubled naming as
            // BeginBeginLabelQuery: the asynchronous prefixes wrap an operation whose name already
            // starts with End.
            return this.BeginInvoke("EndLabelQuery", new object[] {
                        strQryToken}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndEndLabelQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void EndLabelQueryAsync(string strQryToken) {
            this.EndLabelQueryAsync(strQryToken, null);
        }
        
        /// <remarks/>
        public void EndLabelQueryAsync(string strQryToken, object userState) {
            if ((this.EndLabelQueryOperationCompleted == null)) {
                this.EndLabelQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEndLabelQueryOperationCompleted);
            }
            this.InvokeAsync("EndLabelQuery", new object[] {
                        strQryToken}, this.EndLabelQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without an endLabelQueryCompleted handler, the status from ending the query is not seen.
        /// </summary>
        private void OnEndLabelQueryOperationCompleted(object arg) {
            if ((this.endLabelQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.endLabelQueryCompleted(this, new EndLabelQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginMergeBranchesHistoryQuery", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginMergeBranchesHistoryQuery(VaultLib.VaultMergeBranchesHistoryQueryRequest mbhqr, long nRowLimit, out long nVersionRowsRetrieved, out string strVersionQryToken, out long nGenesisVersion, out long nLabelsRowsRetrieved, out string strLabelQryToken, out VaultLib.MergeMarker[] arMergeMarkers) {
            // Only the request object and the row limit are sent; the six other values all arrive
            // in the reply.
            object[] results = this.Invoke("BeginMergeBranchesHistoryQuery", new object[] {
                        mbhqr,
                        nRowLimit});
            // Reply layout: index 0 status, 1 version row count, 2 version query token, 3 genesis
            // version, 4 label row count, 5 label query token, 6 merge markers.
            nVersionRowsRetrieved = ((long)(results[1]));
            // Two separate tokens come back, at index 2 for versions and index 5 for labels, each
            // stored in its own out parameter.
            strVersionQryToken = ((string)(results[2]));
            nGenesisVersion = ((long)(results[3]));
            nLabelsRowsRetrieved = ((long)(results[4]));
            strLabelQryToken = ((string)(results[5]));
            // A missing merge-marker element casts to null, while a missing count at index 1 or 4
            // or genesis version at index 3 would throw on unboxing.
            arMergeMarkers = ((VaultLib.MergeMarker[])(results[6]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginBeginMergeBranchesHistoryQuery(VaultLib.VaultMergeBranchesHistoryQueryRequest mbhqr, long nRowLimit, System.AsyncCallback callback, object asyncState) {
            // Sends the same two parts as the blocking call; the six reply values come back only
            // from EndBeginMergeBranchesHistoryQuery.
            return this.BeginInvoke("BeginMergeBranchesHistoryQuery", new object[] {
                        mbhqr,
                        nRowLimit}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndBeginMergeBranchesHistoryQuery(System.IAsyncResult asyncResult, out long nVersionRowsRetrieved, out string strVersionQryToken, out long nGenesisVersion, out long nLabelsRowsRetrieved, out string strLabelQryToken, out VaultLib.MergeMarker[] arMergeMarkers) {
            // Repeats the seven-slot unpacking of BeginMergeBranchesHistoryQuery; any change to
            // the reply layout has to be made in both methods.
            object[] results = this.EndInvoke(asyncResult);
            nVersionRowsRetrieved = ((long)(results[1]));
            strVersionQryToken = ((string)(results[2]));
            nGenesisVersion = ((long)(results[3]));
            nLabelsRowsRetrieved = ((long)(results[4]));
            strLabelQryToken = ((string)(results[5]));
            arMergeMarkers = ((VaultLib.MergeMarker[])(results[6]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void BeginMergeBranchesHistoryQueryAsync(VaultLib.VaultMergeBranchesHistoryQueryRequest mbhqr, long nRowLimit) {
            this.BeginMergeBranchesHistoryQueryAsync(mbhqr, nRowLimit, null);
        }
        
        /// <remarks/>
        public void BeginMergeBranchesHistoryQueryAsync(VaultLib.VaultMergeBranchesHistoryQueryRequest mbhqr, long nRowLimit, object userState) {
            if ((this.BeginMergeBranchesHistoryQueryOperationCompleted == null)) {
                this.BeginMergeBranchesHistoryQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginMergeBranchesHistoryQueryOperationCompleted);
            }
            // With this form the two tokens and the merge markers reach the caller only through
            // the completed event args.
            this.InvokeAsync("BeginMergeBranchesHistoryQuery", new object[] {
                        mbhqr,
                        nRowLimit}, this.BeginMergeBranchesHistoryQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a beginMergeBranchesHistoryQueryCompleted handler, both query tokens and the merge markers are dropped.
        /// </summary>
        private void OnBeginMergeBranchesHistoryQueryOperationCompleted(object arg) {
            if ((this.beginMergeBranchesHistoryQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.beginMergeBranchesHistoryQueryCompleted(this, new BeginMergeBranchesHistoryQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetLabelStructure", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetLabelStructure(int nRepID, string strItemPath, ref long nLabelID, ref string strLabel, string strLabelSubPath, out string[] arLabelPaths, out string[] arObjLabelPaths, out long nRootID, out VaultLib.VaultDateTime dtLastModified, out VaultLib.VaultRepositoryDelta rd, out VaultLib.VaultFileDelta fd) {
            // nLabelID and strLabel are ref, so both go out with the request and are replaced from
            // the reply; nRepID, strItemPath and strLabelSubPath are input only.
            object[] results = this.Invoke("GetLabelStructure", new object[] {
                        nRepID,
                        strItemPath,
                        nLabelID,
                        strLabel,
                        strLabelSubPath});
            // Reply layout: index 0 status, 1 label ID, 2 label string, 3 and 4 the two path
            // arrays, 5 root ID, 6 last-modified value, 7 repository delta, 8 file delta.
            nLabelID = ((long)(results[1]));
            strLabel = ((string)(results[2]));
            arLabelPaths = ((string[])(results[3]));
            arObjLabelPaths = ((string[])(results[4]));
            // nRootID is unboxed from index 5 and throws NullReferenceException if that slot is
            // null, unlike the string arrays before it, which just become null.
            nRootID = ((long)(results[5]));
            dtLastModified = ((VaultLib.VaultDateTime)(results[6]));
            rd = ((VaultLib.VaultRepositoryDelta)(results[7]));
            fd = ((VaultLib.VaultFileDelta)(results[8]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLabelStructure(int nRepID, string strItemPath, long nLabelID, string strLabel, string strLabelSubPath, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes nLabelID and strLabel by value; their updated values come back
            // only from EndGetLabelStructure as out parameters.
            return this.BeginInvoke("GetLabelStructure", new object[] {
                        nRepID,
                        strItemPath,
                        nLabelID,
                        strLabel,
                        strLabelSubPath}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetLabelStructure(System.IAsyncResult asyncResult, out long nLabelID, out string strLabel, out string[] arLabelPaths, out string[] arObjLabelPaths, out long nRootID, out VaultLib.VaultDateTime dtLastModified, out VaultLib.VaultRepositoryDelta rd, out VaultLib.VaultFileDelta fd) {
            // Unpacks the same nine slots as GetLabelStructure, in the same order; the two
            // unpackings must stay in step.
            object[] results = this.EndInvoke(asyncResult);
            nLabelID = ((long)(results[1]));
            strLabel = ((string)(results[2]));
            arLabelPaths = ((string[])(results[3]));
            arObjLabelPaths = ((string[])(results[4]));
            nRootID = ((long)(results[5]));
            dtLastModified = ((VaultLib.VaultDateTime)(results[6]));
            rd = ((VaultLib.VaultRepositoryDelta)(results[7]));
            fd = ((VaultLib.VaultFileDelta)(results[8]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetLabelStructureAsync(int nRepID, string strItemPath, long nLabelID, string strLabel, string strLabelSubPath) {
            this.GetLabelStructureAsync(nRepID, strItemPath, nLabelID, strLabel, strLabelSubPath, null);
        }
        
        /// <remarks/>
        public void GetLabelStructureAsync(int nRepID, string strItemPath, long nLabelID, string strLabel, string strLabelSubPath, object userState) {
            if ((this.GetLabelStructureOperationCompleted == null)) {
                this.GetLabelStructureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLabelStructureOperationCompleted);
            }
            // Five request parts, matching the blocking call; the eight reply values reach the
            // handler inside the Results array.
            this.InvokeAsync("GetLabelStructure", new object[] {
                        nRepID,
                        strItemPath,
                        nLabelID,
                        strLabel,
                        strLabelSubPath}, this.GetLabelStructureOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a getLabelStructureCompleted handler, the label structure reply is discarded.
        /// </summary>
        private void OnGetLabelStructureOperationCompleted(object arg) {
            if ((this.getLabelStructureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getLabelStructureCompleted(this, new GetLabelStructureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetFolderEntries", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetFolderEntries(int nRepID, long nID, long nVersion, out VaultLib.VaultFolderDelta vfdFolder) {
            // Three request parts in parameter order; the folder delta at index 1 is the only
            // value returned besides the status.
            object[] results = this.Invoke("GetFolderEntries", new object[] {
                        nRepID,
                        nID,
                        nVersion});
            // A reply without the folder element leaves vfdFolder null rather than throwing.
            vfdFolder = ((VaultLib.VaultFolderDelta)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderEntries(int nRepID, long nID, long nVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderEntries", new object[] {
                        nRepID,
                        nID,
                        nVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetFolderEntries(System.IAsyncResult asyncResult, out VaultLib.VaultFolderDelta vfdFolder) {
            object[] results = this.EndInvoke(asyncResult);
            vfdFolder = ((VaultLib.VaultFolderDelta)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderEntriesAsync(int nRepID, long nID, long nVersion) {
            this.GetFolderEntriesAsync(nRepID, nID, nVersion, null);
        }
        
        /// <remarks/>
        public void GetFolderEntriesAsync(int nRepID, long nID, long nVersion, object userState) {
            if ((this.GetFolderEntriesOperationCompleted == null)) {
                this.GetFolderEntriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderEntriesOperationCompleted);
            }
            // The folder delta reaches the handler inside the Results array at index 1, as in the
            // blocking call.
            this.InvokeAsync("GetFolderEntries", new object[] {
                        nRepID,
                        nID,
                        nVersion}, this.GetFolderEntriesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a getFolderEntriesCompleted handler, the folder delta is discarded.
        /// </summary>
        private void OnGetFolderEntriesOperationCompleted(object arg) {
            if ((this.getFolderEntriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getFolderEntriesCompleted(this, new GetFolderEntriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/PromoteLabelItems", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int PromoteLabelItems(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, ref VaultLib.VaultDateTime dtLastChange, out int nIdxFailed, out string strRootPathConflict) {
            // dtLastChange is ref: the caller's value is sent after the items array and the
            // reply's value replaces it.
            object[] results = this.Invoke("PromoteLabelItems", new object[] {
                        nRepID,
                        strItemPath,
                        nLabelID,
                        strLabelName,
                        vlpi,
                        dtLastChange});
            // Reply layout: index 0 status, 1 updated dtLastChange, 2 nIdxFailed, 3
            // strRootPathConflict; dtLastChange is replaced whatever the status.
            dtLastChange = ((VaultLib.VaultDateTime)(results[1]));
            // nIdxFailed is passed on as sent, with no check against vlpi's length, so a caller
            // that indexes vlpi with it checks the range first; a null slot throws on unboxing.
            nIdxFailed = ((int)(results[2]));
            // A reply without the conflict string leaves strRootPathConflict null rather than
            // throwing.
            strRootPathConflict = ((string)(results[3]));
            return ((int)(results[0]));
        }
    }
}

#pragma warning restore 1591
