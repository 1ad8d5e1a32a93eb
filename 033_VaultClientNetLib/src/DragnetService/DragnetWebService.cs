/*
 * Wraps a remote SOAP service's saved-query, form-layout and field-detail operations as client
 * methods on a SoapHttpClientProtocol subclass. Each operation can be called as a blocking method
 * or as a Begin/End pair, and most also have an Async method that reports through an event. All
 * three forms hand the operation name and an argument array to the base class. The base class
 * serializes the request as wrapped literal document XML and returns the response parts as an
 * object array. Element 0 of that array is the operation's int return value, and element 1, where
 * used, is the value written back into the ref or out parameter. Each synchronous method carries
 * the VaultAuthValue header attribute, so that member's value travels as a SOAP header with calls
 * to these operations and must be set before the first call.
 */
namespace VaultClientNetLib.DragnetService {
    using System;
    using System.Xml.Serialization;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    
    
    public partial class DragnetWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Subscribers are kept in the private delegate field listTimeLogTypesCompleted. Adding the same handler twice
        /// means it is called twice, and removing an unknown handler does nothing.
        /// </summary>
        public event ListTimeLogTypesCompletedEventHandler ListTimeLogTypesCompleted {
            add {
                this.listTimeLogTypesCompleted += value;
            }
            remove {
                this.listTimeLogTypesCompleted -= value;
            }
        }

        /// <summary>
        /// Subscribers are kept in the private delegate field listTimeUnitsAndTimeLogTypesCompleted, with the same multicast rules as
        /// the event above.
        /// </summary>
        public event ListTimeUnitsAndTimeLogTypesCompletedEventHandler ListTimeUnitsAndTimeLogTypesCompleted {
            add {
                this.listTimeUnitsAndTimeLogTypesCompleted += value;
            }
            remove {
                this.listTimeUnitsAndTimeLogTypesCompleted -= value;
            }
        }

        /// <summary>
        /// The first string is the SOAP action and the namespaces name the wrapper elements. In
        /// wrapped style the request element is named after the operation and holds qid and query
        /// as child elements, so renaming a parameter changes the XML that is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/GetSavedQuery", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetSavedQuery(int qid, ref MantisLib.SavedQuery query) {
            // Invoke blocks until the response arrives and throws instead of returning when the
            // call fails, so on failure the assignment below never runs and the caller's query is
            // left as it was.
            object[] results = this.Invoke("GetSavedQuery", new object[] {
                        qid,
                        query});
            // Worked trace: GetSavedQuery(7, ref q) sends {7, q}. A response carrying the int 0
            // and a query yields results = {0, query}, so query is replaced here and 0 is returned
            // below. The return value always comes first, followed by the ref or out values in
            // declaration order.
            query = ((MantisLib.SavedQuery)(results[1]));
            // The status code is returned as is and nothing here checks its value, so each caller
            // must inspect it itself.
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the same request without blocking and returns a handle. The query value is sent,
        /// but nothing can be written back into it, so the server's copy is only available from
        /// EndGetSavedQuery. callback runs when the response arrives, and asyncState is carried on
        /// the handle.
        /// </summary>
        public System.IAsyncResult BeginGetSavedQuery(int qid, MantisLib.SavedQuery query, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSavedQuery", new object[] {
                        qid,
                        query}, callback, asyncState);
        }

        /// <summary>
        /// Must be given the handle that BeginGetSavedQuery returned. It waits if the call is still
        /// running and rethrows the call's failure, then unpacks results exactly as the synchronous
        /// method does.
        /// </summary>
        public int EndGetSavedQuery(System.IAsyncResult asyncResult, out MantisLib.SavedQuery query) {
            object[] results = this.EndInvoke(asyncResult);
            query = ((MantisLib.SavedQuery)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Passes a null user state. The outcome is reported only through the
        /// GetSavedQueryCompleted event, never as a return value.
        /// </summary>
        public void GetSavedQueryAsync(int qid, MantisLib.SavedQuery query) {
            this.GetSavedQueryAsync(qid, query, null);
        }

        public void GetSavedQueryAsync(int qid, MantisLib.SavedQuery query, object userState) {
            // The completion delegate is built on first use, bound to
            // OnGetSavedQueryOperationCompleted, and kept in the field, so later calls reuse the
            // same instance.
            if ((this.GetSavedQueryOperationCompleted == null)) {
                this.GetSavedQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSavedQueryOperationCompleted);
            }
            // InvokeAsync returns at once. When the call ends, the base class passes an
            // InvokeCompletedEventArgs to the cached callback through the synchronization context
            // that was current when the call started, so in a UI application the handler runs on
            // that thread.
            this.InvokeAsync("GetSavedQuery", new object[] {
                        qid,
                        query}, this.GetSavedQueryOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once per GetSavedQueryAsync call, whether the call succeeded, failed or was
        /// cancelled.
        /// </summary>
        private void OnGetSavedQueryOperationCompleted(object arg) {
            // If nothing has subscribed, the result is discarded here, including any error, and no
            // exception is raised.
            if ((this.GetSavedQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied into the typed arguments, and
                // the same arguments object reaches every subscriber in subscription order.
                this.GetSavedQueryCompleted(this, new GetSavedQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Has the same request and result layout as GetSavedQuery, but runs under its own
        /// operation name with SavedQuery2 as the ref value, so the two operations are separate
        /// calls on the wire.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/GetSavedQuery2", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetSavedQuery2(int qid, ref MantisLib.SavedQuery2 query) {
            object[] results = this.Invoke("GetSavedQuery2", new object[] {
                        qid,
                        query});
            // results[1] is cast to SavedQuery2. Any cast failure surfaces only after the remote
            // call has already completed.
            query = ((MantisLib.SavedQuery2)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// The query argument is sent as it is, but the updated copy can only be obtained from
        /// EndGetSavedQuery2.
        /// </summary>
        public System.IAsyncResult BeginGetSavedQuery2(int qid, MantisLib.SavedQuery2 query, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetSavedQuery2", new object[] {
                        qid,
                        query}, callback, asyncState);
        }

        /// <summary>
        /// Throws here if the remote call failed, so the out value is assigned only on success.
        /// </summary>
        public int EndGetSavedQuery2(System.IAsyncResult asyncResult, out MantisLib.SavedQuery2 query) {
            object[] results = this.EndInvoke(asyncResult);
            query = ((MantisLib.SavedQuery2)(results[1]));
            return ((int)(results[0]));
        }

        public void GetSavedQuery2Async(int qid, MantisLib.SavedQuery2 query) {
            this.GetSavedQuery2Async(qid, query, null);
        }

        public void GetSavedQuery2Async(int qid, MantisLib.SavedQuery2 query, object userState) {
            // Uses its own cached callback field, separate from GetSavedQuery's, so completions of
            // the two operations raise different events.
            if ((this.GetSavedQuery2OperationCompleted == null)) {
                this.GetSavedQuery2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSavedQuery2OperationCompleted);
            }
            this.InvokeAsync("GetSavedQuery2", new object[] {
                        qid,
                        query}, this.GetSavedQuery2OperationCompleted, userState);
        }

        private void OnGetSavedQuery2OperationCompleted(object arg) {
            if ((this.GetSavedQuery2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // As with the other handlers, the event fires only when at least one subscriber
                // exists when the call completes.
                this.GetSavedQuery2Completed(this, new GetSavedQuery2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// pid and the current contents of queries are both sent, and the array the server returns
        /// replaces the caller's reference afterwards.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListSavedQueries2", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ListSavedQueries2(int pid, ref MantisLib.SavedQuery2[] queries) {
            object[] results = this.Invoke("ListSavedQueries2", new object[] {
                        pid,
                        queries});
            // If the response carries no array, results[1] is null and queries becomes null, so
            // callers should test for null before looping over it.
            queries = ((MantisLib.SavedQuery2[])(results[1]));
            return ((int)(results[0]));
        }

        public System.IAsyncResult BeginListSavedQueries2(int pid, MantisLib.SavedQuery2[] queries, System.AsyncCallback callback, object asyncState) {
            // The queries argument is only sent; the listed array is returned by
            // EndListSavedQueries2.
            return this.BeginInvoke("ListSavedQueries2", new object[] {
                        pid,
                        queries}, callback, asyncState);
        }

        public int EndListSavedQueries2(System.IAsyncResult asyncResult, out MantisLib.SavedQuery2[] queries) {
            // Unpacks results the same way as ListSavedQueries2, including the possibility of a
            // null array.
            object[] results = this.EndInvoke(asyncResult);
            queries = ((MantisLib.SavedQuery2[])(results[1]));
            return ((int)(results[0]));
        }

        public void ListSavedQueries2Async(int pid, MantisLib.SavedQuery2[] queries) {
            this.ListSavedQueries2Async(pid, queries, null);
        }

        public void ListSavedQueries2Async(int pid, MantisLib.SavedQuery2[] queries, object userState) {
            // The delegate is created once per client instance and reused for all later
            // ListSavedQueries2Async calls.
            if ((this.ListSavedQueries2OperationCompleted == null)) {
                this.ListSavedQueries2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnListSavedQueries2OperationCompleted);
            }
            this.InvokeAsync("ListSavedQueries2", new object[] {
                        pid,
                        queries}, this.ListSavedQueries2OperationCompleted, userState);
        }

        private void OnListSavedQueries2OperationCompleted(object arg) {
            if ((this.ListSavedQueries2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments carry the raw Results array, so the handler sees the same
                // status and array that the synchronous method would return.
                this.ListSavedQueries2Completed(this, new ListSavedQueries2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Follows the same pattern as ListSavedQueries2, but its elements are SavedQuery instead
        /// of SavedQuery2.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListSavedQueries", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ListSavedQueries(int pid, ref MantisLib.SavedQuery[] queries) {
            object[] results = this.Invoke("ListSavedQueries", new object[] {
                        pid,
                        queries});
            // The same rule applies here: a response without an array leaves queries null.
            queries = ((MantisLib.SavedQuery[])(results[1]));
            return ((int)(results[0]));
        }

        public System.IAsyncResult BeginListSavedQueries(int pid, MantisLib.SavedQuery[] queries, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListSavedQueries", new object[] {
                        pid,
                        queries}, callback, asyncState);
        }

        /// <summary>
        /// Must receive the handle returned by BeginListSavedQueries, not one from another
        /// operation.
        /// </summary>
        public int EndListSavedQueries(System.IAsyncResult asyncResult, out MantisLib.SavedQuery[] queries) {
            object[] results = this.EndInvoke(asyncResult);
            queries = ((MantisLib.SavedQuery[])(results[1]));
            return ((int)(results[0]));
        }

        public void ListSavedQueriesAsync(int pid, MantisLib.SavedQuery[] queries) {
            this.ListSavedQueriesAsync(pid, queries, null);
        }

        public void ListSavedQueriesAsync(int pid, MantisLib.SavedQuery[] queries, object userState) {
            // Lazy creation means the first ListSavedQueriesAsync call allocates the callback and
            // every later call reuses it.
            if ((this.ListSavedQueriesOperationCompleted == null)) {
                this.ListSavedQueriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListSavedQueriesOperationCompleted);
            }
            this.InvokeAsync("ListSavedQueries", new object[] {
                        pid,
                        queries}, this.ListSavedQueriesOperationCompleted, userState);
        }

        private void OnListSavedQueriesOperationCompleted(object arg) {
            if ((this.ListSavedQueriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListSavedQueriesCompleted(this, new ListSavedQueriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Only qid is sent, and the response has no ref or out part, so results holds just the
        /// status at index 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/DeleteQuery", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int DeleteQuery(int qid) {
            object[] results = this.Invoke("DeleteQuery", new object[] {
                        qid});
            // The status is the only outcome. A failed call throws from Invoke before this line is
            // reached.
            return ((int)(results[0]));
        }

        /// <summary>
        /// Sends only qid; the status arrives through EndDeleteQuery.
        /// </summary>
        public System.IAsyncResult BeginDeleteQuery(int qid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteQuery", new object[] {
                        qid}, callback, asyncState);
        }

        /// <summary>
        /// Even though it has no out value, this must still be called, because a failure of the
        /// remote call only surfaces here as an exception.
        /// </summary>
        public int EndDeleteQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        public void DeleteQueryAsync(int qid) {
            this.DeleteQueryAsync(qid, null);
        }

        public void DeleteQueryAsync(int qid, object userState) {
            // The callback is built once and reused; the userState given with each call is what
            // tells concurrent deletions apart in the handler.
            if ((this.DeleteQueryOperationCompleted == null)) {
                this.DeleteQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteQueryOperationCompleted);
            }
            this.InvokeAsync("DeleteQuery", new object[] {
                        qid}, this.DeleteQueryOperationCompleted, userState);
        }

        private void OnDeleteQueryOperationCompleted(object arg) {
            // Without subscribers, both the status and any error of an asynchronous delete are
            // lost.
            if ((this.DeleteQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteQueryCompleted(this, new DeleteQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// sq is passed by value: it is sent, but the reply never changes it. To see the stored
        /// state afterwards, the caller must fetch it again, for example with GetSavedQuery.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ModifyQuery", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ModifyQuery(MantisLib.SavedQuery sq) {
            object[] results = this.Invoke("ModifyQuery", new object[] {
                        sq});
            // Only the status comes back; results has no second element for this operation.
            return ((int)(results[0]));
        }

        public System.IAsyncResult BeginModifyQuery(MantisLib.SavedQuery sq, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyQuery", new object[] {
                        sq}, callback, asyncState);
        }

        /// <summary>
        /// Returns only the status and rethrows any failure from the remote call.
        /// </summary>
        public int EndModifyQuery(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        public void ModifyQueryAsync(MantisLib.SavedQuery sq) {
            this.ModifyQueryAsync(sq, null);
        }

        public void ModifyQueryAsync(MantisLib.SavedQuery sq, object userState) {
            // Callback creation follows the same lazy pattern as the other Async methods, keyed to
            // ModifyQueryOperationCompleted.
            if ((this.ModifyQueryOperationCompleted == null)) {
                this.ModifyQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyQueryOperationCompleted);
            }
            this.InvokeAsync("ModifyQuery", new object[] {
                        sq}, this.ModifyQueryOperationCompleted, userState);
        }

        private void OnModifyQueryOperationCompleted(object arg) {
            if ((this.ModifyQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyQueryCompleted(this, new ModifyQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Does the same as ModifyQuery for a SavedQuery2, under its own operation name, and also
        /// returns only a status.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ModifyQuery2", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ModifyQuery2(MantisLib.SavedQuery2 sq) {
            object[] results = this.Invoke("ModifyQuery2", new object[] {
                        sq});
            return ((int)(results[0]));
        }

        public System.IAsyncResult BeginModifyQuery2(MantisLib.SavedQuery2 sq, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyQuery2", new object[] {
                        sq}, callback, asyncState);
        }

        public int EndModifyQuery2(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // With no out part, results[0] is the only element read.
            return ((int)(results[0]));
        }

        public void ModifyQuery2Async(MantisLib.SavedQuery2 sq) {
            this.ModifyQuery2Async(sq, null);
        }

        public void ModifyQuery2Async(MantisLib.SavedQuery2 sq, object userState) {
            // Keeps its own cached delegate, so ModifyQuery2 completions raise
            // ModifyQuery2Completed and never ModifyQueryCompleted.
            if ((this.ModifyQuery2OperationCompleted == null)) {
                this.ModifyQuery2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyQuery2OperationCompleted);
            }
            this.InvokeAsync("ModifyQuery2", new object[] {
                        sq}, this.ModifyQuery2OperationCompleted, userState);
        }

        private void OnModifyQuery2OperationCompleted(object arg) {
            if ((this.ModifyQuery2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyQuery2Completed(this, new ModifyQuery2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Sends three request parts in the order name, qf, sq, which the wrapped request writes as
        /// child elements in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/SaveQuery", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int SaveQuery(string name, MantisLib.MantisItemQueryFilter qf, ref MantisLib.SavedQuery sq) {
            object[] results = this.Invoke("SaveQuery", new object[] {
                        name,
                        qf,
                        sq});
            // sq is ref and is replaced by results[1]. This is the only way the server's version
            // of the saved query reaches the caller.
            sq = ((MantisLib.SavedQuery)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Sends all three values; the saved query returned by the server is available only from
        /// EndSaveQuery.
        /// </summary>
        public System.IAsyncResult BeginSaveQuery(string name, MantisLib.MantisItemQueryFilter qf, MantisLib.SavedQuery sq, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveQuery", new object[] {
                        name,
                        qf,
                        sq}, callback, asyncState);
        }

        /// <summary>
        /// Reads results in the same order as the synchronous call: status at index 0, saved query
        /// at index 1.
        /// </summary>
        public int EndSaveQuery(System.IAsyncResult asyncResult, out MantisLib.SavedQuery sq) {
            object[] results = this.EndInvoke(asyncResult);
            sq = ((MantisLib.SavedQuery)(results[1]));
            return ((int)(results[0]));
        }

        public void SaveQueryAsync(string name, MantisLib.MantisItemQueryFilter qf, MantisLib.SavedQuery sq) {
            this.SaveQueryAsync(name, qf, sq, null);
        }

        public void SaveQueryAsync(string name, MantisLib.MantisItemQueryFilter qf, MantisLib.SavedQuery sq, object userState) {
            // The callback is created on first use and reused for every later SaveQueryAsync call
            // on this client.
            if ((this.SaveQueryOperationCompleted == null)) {
                this.SaveQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveQueryOperationCompleted);
            }
            this.InvokeAsync("SaveQuery", new object[] {
                        name,
                        qf,
                        sq}, this.SaveQueryOperationCompleted, userState);
        }

        private void OnSaveQueryOperationCompleted(object arg) {
            // The handler receives the raw results, so the saved query the server returned is in
            // the arguments' Results alongside the status.
            if ((this.SaveQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SaveQueryCompleted(this, new SaveQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Works the same way as SaveQuery, but with MantisItemQueryFilter2 and SavedQuery2 as the
        /// filter and query types, under its own operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/SaveQuery2", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int SaveQuery2(string name, MantisLib.MantisItemQueryFilter2 qf, ref MantisLib.SavedQuery2 sq) {
            object[] results = this.Invoke("SaveQuery2", new object[] {
                        name,
                        qf,
                        sq});
            // Replaces the caller's SavedQuery2 with the deserialized response value.
            sq = ((MantisLib.SavedQuery2)(results[1]));
            return ((int)(results[0]));
        }

        public System.IAsyncResult BeginSaveQuery2(string name, MantisLib.MantisItemQueryFilter2 qf, MantisLib.SavedQuery2 sq, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SaveQuery2", new object[] {
                        name,
                        qf,
                        sq}, callback, asyncState);
        }

        /// <summary>
        /// Rethrows any failure of the remote call before sq is assigned.
        /// </summary>
        public int EndSaveQuery2(System.IAsyncResult asyncResult, out MantisLib.SavedQuery2 sq) {
            object[] results = this.EndInvoke(asyncResult);
            sq = ((MantisLib.SavedQuery2)(results[1]));
            return ((int)(results[0]));
        }

        public void SaveQuery2Async(string name, MantisLib.MantisItemQueryFilter2 qf, MantisLib.SavedQuery2 sq) {
            this.SaveQuery2Async(name, qf, sq, null);
        }

        public void SaveQuery2Async(string name, MantisLib.MantisItemQueryFilter2 qf, MantisLib.SavedQuery2 sq, object userState) {
            // Lazily creates and caches the SaveQuery2 completion callback.
            if ((this.SaveQuery2OperationCompleted == null)) {
                this.SaveQuery2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnSaveQuery2OperationCompleted);
            }
            this.InvokeAsync("SaveQuery2", new object[] {
                        name,
                        qf,
                        sq}, this.SaveQuery2OperationCompleted, userState);
        }

        private void OnSaveQuery2OperationCompleted(object arg) {
            if ((this.SaveQuery2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // As with the other handlers, nothing is raised when no handler is attached.
                this.SaveQuery2Completed(this, new SaveQuery2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// layout is out, so only type is sent. The request array has one element while results has
        /// two, because the results size follows the response, not the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListFormLayout", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ListFormLayout(MantisLib.FormLayoutType type, out MantisLib.FormLayout layout) {
            object[] results = this.Invoke("ListFormLayout", new object[] {
                        type});
            // Assigned from the response on every call that returns, so callers need not
            // initialize layout first.
            layout = ((MantisLib.FormLayout)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Takes no layout argument, because out parameters are not part of the request.
        /// </summary>
        public System.IAsyncResult BeginListFormLayout(MantisLib.FormLayoutType type, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListFormLayout", new object[] {
                        type}, callback, asyncState);
        }

        /// <summary>
        /// Supplies the out layout only after the asynchronous call has finished without error.
        /// </summary>
        public int EndListFormLayout(System.IAsyncResult asyncResult, out MantisLib.FormLayout layout) {
            object[] results = this.EndInvoke(asyncResult);
            layout = ((MantisLib.FormLayout)(results[1]));
            return ((int)(results[0]));
        }

        public void ListFormLayoutAsync(MantisLib.FormLayoutType type) {
            this.ListFormLayoutAsync(type, null);
        }

        public void ListFormLayoutAsync(MantisLib.FormLayoutType type, object userState) {
            // The ListFormLayout callback is created on first use and kept for later calls.
            if ((this.ListFormLayoutOperationCompleted == null)) {
                this.ListFormLayoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListFormLayoutOperationCompleted);
            }
            this.InvokeAsync("ListFormLayout", new object[] {
                        type}, this.ListFormLayoutOperationCompleted, userState);
        }

        private void OnListFormLayoutOperationCompleted(object arg) {
            if ((this.ListFormLayoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler gets the results array, in which the layout sits at index 1 after
                // the status.
                this.ListFormLayoutCompleted(this, new ListFormLayoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Looks a field up by a string id, which is sent as given, and returns the result through
        /// the out parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListSystemFieldDetails", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ListSystemFieldDetails(string strFieldID, out MantisLib.MantisSystemField systemField) {
            object[] results = this.Invoke("ListSystemFieldDetails", new object[] {
                        strFieldID});
            // The cast yields whatever the response's second part deserialized to; callers should
            // check the status before relying on systemField.
            systemField = ((MantisLib.MantisSystemField)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Sends only the string id; the field details come back through EndListSystemFieldDetails.
        /// </summary>
        public System.IAsyncResult BeginListSystemFieldDetails(string strFieldID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListSystemFieldDetails", new object[] {
                        strFieldID}, callback, asyncState);
        }

        /// <summary>
        /// Unpacks status and field details exactly as the synchronous method does.
        /// </summary>
        public int EndListSystemFieldDetails(System.IAsyncResult asyncResult, out MantisLib.MantisSystemField systemField) {
            object[] results = this.EndInvoke(asyncResult);
            systemField = ((MantisLib.MantisSystemField)(results[1]));
            return ((int)(results[0]));
        }

        public void ListSystemFieldDetailsAsync(string strFieldID) {
            this.ListSystemFieldDetailsAsync(strFieldID, null);
        }

        public void ListSystemFieldDetailsAsync(string strFieldID, object userState) {
            // The ListSystemFieldDetails callback is created once and reused.
            if ((this.ListSystemFieldDetailsOperationCompleted == null)) {
                this.ListSystemFieldDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListSystemFieldDetailsOperationCompleted);
            }
            this.InvokeAsync("ListSystemFieldDetails", new object[] {
                        strFieldID}, this.ListSystemFieldDetailsOperationCompleted, userState);
        }

        private void OnListSystemFieldDetailsOperationCompleted(object arg) {
            if ((this.ListSystemFieldDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raised only when a subscriber exists, carrying the raw results, error, cancelled
                // flag and user state.
                this.ListSystemFieldDetailsCompleted(this, new ListSystemFieldDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Takes an int field id, unlike ListSystemFieldDetails, which takes a string. The details
        /// arrive through the out parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListCustomFieldDetails", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ListCustomFieldDetails(int nFieldID, out MantisLib.MantisCustomField customField) {
            // Only nFieldID is sent; customField is not part of the request.
            object[] results = this.Invoke("ListCustomFieldDetails", new object[] {
                        nFieldID});
            // results[1] carries the field details, and results[0] holds the status returned
            // below.
            customField = ((MantisLib.MantisCustomField)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the lookup without blocking; callback and asyncState behave as in the other Begin
        /// methods.
        /// </summary>
        public System.IAsyncResult BeginListCustomFieldDetails(int nFieldID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListCustomFieldDetails", new object[] {
                        nFieldID}, callback, asyncState);
        }

        /// <summary>
        /// Needs the handle from BeginListCustomFieldDetails, blocks until that call ends, and
        /// rethrows its failure.
        /// </summary>
        public int EndListCustomFieldDetails(System.IAsyncResult asyncResult, out MantisLib.MantisCustomField customField) {
            object[] results = this.EndInvoke(asyncResult);
            // customField is assigned only once EndInvoke has returned without throwing.
            customField = ((MantisLib.MantisCustomField)(results[1]));
            return ((int)(results[0]));
        }
    }
}
