/*
 * Client-side SOAP stubs that call a remote service to query items, run saved queries, add and
 * modify items, read a user preference and apply batch updates, all sent through the base
 * SoapHttpClientProtocol. An operation comes in up to four forms that share one wire call. The
 * blocking method calls Invoke. A Begin/End pair follows the IAsyncResult pattern. An XxxAsync
 * pair follows the event pattern: it lazily creates a SendOrPostCallback that routes completion
 * into an OnXxxOperationCompleted handler, which raises the matching Completed event. Every form
 * reads the same object[] reply, where slot 0 is the return value and later slots hold out and ref
 * values in parameter order.
 */
#pragma warning disable 1591

namespace VaultClientNetLib.DragnetService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class DragnetWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sends the filter qf and the sendDetails flag, then blocks until the reply arrives. A
        /// SOAP fault or transport failure surfaces as an exception from Invoke, so items and
        /// clouds are never assigned on failure. Literal use with wrapped parameters puts both
        /// arguments inside one element named after the operation, in the request namespace shown.
        /// The header attribute sends the VaultAuthValue member as a SOAP header on every form of
        /// this operation, because the Begin and Async forms resolve their metadata from this
        /// method by name.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/QueryItems", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int QueryItems(MantisLib.MantisItemQueryFilter qf, bool sendDetails, out MantisLib.MantisItemExpanded[] items, out MantisLib.CloudColl clouds) {
            // The base class looks the operation up by this string and reads its attributes from
            // the method of the same name, so the string must match the method name exactly. The
            // argument array must follow the declared parameter order, because it is serialized
            // positionally.
            object[] results = this.Invoke("QueryItems", new object[] {
                        qf,
                        sendDetails});
            // Reply layout for QueryItems: slot 0 is the int return, slot 1 is items and slot 2 is
            // clouds. The casts trust that layout, so reordering the out parameters without
            // matching the service would cast the wrong slot.
            items = ((MantisLib.MantisItemExpanded[])(results[1]));
            clouds = ((MantisLib.CloudColl)(results[2]));
            // Slot 0 is unboxed last, after both out parameters are set, as C# requires on every
            // normal return path.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Starts the same QueryItems call without blocking. The callback fires once the exchange
        /// finishes, and asyncState is handed back through IAsyncResult.AsyncState.
        /// </summary>
        public System.IAsyncResult BeginQueryItems(MantisLib.MantisItemQueryFilter qf, bool sendDetails, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("QueryItems", new object[] {
                        qf,
                        sendDetails}, callback, asyncState);
        }
        
        /// <summary>
        /// Must be passed the IAsyncResult returned by BeginQueryItems. EndInvoke waits if the call
        /// is still running and rethrows any failure. It then unpacks the same three slots as the
        /// blocking method.
        /// </summary>
        public int EndQueryItems(System.IAsyncResult asyncResult, out MantisLib.MantisItemExpanded[] items, out MantisLib.CloudColl clouds) {
            object[] results = this.EndInvoke(asyncResult);
            items = ((MantisLib.MantisItemExpanded[])(results[1]));
            clouds = ((MantisLib.CloudColl)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState. The base class tells overlapping event-based calls apart by
        /// their userState, so callers who start several QueryItems calls at once should use the
        /// overload that takes a distinct state object.
        /// </summary>
        public void QueryItemsAsync(MantisLib.MantisItemQueryFilter qf, bool sendDetails) {
            this.QueryItemsAsync(qf, sendDetails, null);
        }
        
        /// <summary>
        /// The completion delegate is built on first use and kept in the field, so later calls
        /// reuse one delegate pointing at OnQueryItemsOperationCompleted. InvokeAsync captures the
        /// caller's synchronization context and posts completion through it, so in a UI application
        /// the event is raised on the thread that started the call.
        /// </summary>
        public void QueryItemsAsync(MantisLib.MantisItemQueryFilter qf, bool sendDetails, object userState) {
            if ((this.QueryItemsOperationCompleted == null)) {
                this.QueryItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryItemsOperationCompleted);
            }
            this.InvokeAsync("QueryItems", new object[] {
                        qf,
                        sendDetails}, this.QueryItemsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once per finished QueryItemsAsync call. If nothing is subscribed to
        /// QueryItemsCompleted, the results and any error are dropped without notice.
        /// </summary>
        private void OnQueryItemsOperationCompleted(object arg) {
            if ((this.QueryItemsCompleted != null)) {
                // The base class passes an InvokeCompletedEventArgs to this callback, so the cast
                // matches what InvokeAsync supplies.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array is handed over whole with the error, cancelled flag and
                // user state. The event-args type reads slot 0 and any out slots from it.
                this.QueryItemsCompleted(this, new QueryItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Runs a stored query identified by qid. sq is both sent and returned, so the caller's
        /// variable is replaced with the service's copy. Reply layout: slot 0 is the int return,
        /// slot 1 is sq, slot 2 is items and slot 3 is clouds.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/RunSavedQuery", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int RunSavedQuery(int qid, bool sendDetails, ref MantisLib.SavedQuery sq, out MantisLib.MantisItemExpanded[] items, out MantisLib.CloudColl clouds) {
            // sq is sent in third position even though it is a ref parameter, because the request
            // carries it like any other input.
            object[] results = this.Invoke("RunSavedQuery", new object[] {
                        qid,
                        sendDetails,
                        sq});
            // This overwrites the caller's reference with the deserialized reply object, not the
            // instance that was passed in. Any later changes the caller makes to the old instance
            // are therefore not seen through sq.
            sq = ((MantisLib.SavedQuery)(results[1]));
            items = ((MantisLib.MantisItemExpanded[])(results[2]));
            clouds = ((MantisLib.CloudColl)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// This form takes sq by value, since an asynchronous call cannot write back into a
        /// caller's variable. The updated query is only available through EndRunSavedQuery's out
        /// parameter.
        /// </summary>
        public System.IAsyncResult BeginRunSavedQuery(int qid, bool sendDetails, MantisLib.SavedQuery sq, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RunSavedQuery", new object[] {
                        qid,
                        sendDetails,
                        sq}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the same four-slot layout as RunSavedQuery. Here sq is an out parameter because
        /// the Begin call already sent the input copy.
        /// </summary>
        public int EndRunSavedQuery(System.IAsyncResult asyncResult, out MantisLib.SavedQuery sq, out MantisLib.MantisItemExpanded[] items, out MantisLib.CloudColl clouds) {
            object[] results = this.EndInvoke(asyncResult);
            sq = ((MantisLib.SavedQuery)(results[1]));
            items = ((MantisLib.MantisItemExpanded[])(results[2]));
            clouds = ((MantisLib.CloudColl)(results[3]));
            return ((int)(results[0]));
        }
        
        public void RunSavedQueryAsync(int qid, bool sendDetails, MantisLib.SavedQuery sq) {
            this.RunSavedQueryAsync(qid, sendDetails, sq, null);
        }
        
        /// <summary>
        /// Shares the lazy-delegate and userState rules of QueryItemsAsync. The updated sq arrives
        /// only through the results carried by RunSavedQueryCompletedEventArgs.
        /// </summary>
        public void RunSavedQueryAsync(int qid, bool sendDetails, MantisLib.SavedQuery sq, object userState) {
            if ((this.RunSavedQueryOperationCompleted == null)) {
                this.RunSavedQueryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunSavedQueryOperationCompleted);
            }
            this.InvokeAsync("RunSavedQuery", new object[] {
                        qid,
                        sendDetails,
                        sq}, this.RunSavedQueryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RunSavedQueryCompleted only when someone is subscribed. Otherwise the updated
        /// query and the items are discarded.
        /// </summary>
        private void OnRunSavedQueryOperationCompleted(object arg) {
            if ((this.RunSavedQueryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RunSavedQueryCompleted(this, new RunSavedQueryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as RunSavedQuery but exchanges a SavedQuery2. The four-slot reply is
        /// unchanged: the int, the query, items and clouds.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/RunSavedQuery2", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int RunSavedQuery2(int qid, bool sendDetails, ref MantisLib.SavedQuery2 sq, out MantisLib.MantisItemExpanded[] items, out MantisLib.CloudColl clouds) {
            object[] results = this.Invoke("RunSavedQuery2", new object[] {
                        qid,
                        sendDetails,
                        sq});
            // As in RunSavedQuery, the caller's query variable now refers to the object
            // deserialized from the reply.
            sq = ((MantisLib.SavedQuery2)(results[1]));
            items = ((MantisLib.MantisItemExpanded[])(results[2]));
            clouds = ((MantisLib.CloudColl)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Takes the SavedQuery2 by value. The service's updated copy is returned by
        /// EndRunSavedQuery2.
        /// </summary>
        public System.IAsyncResult BeginRunSavedQuery2(int qid, bool sendDetails, MantisLib.SavedQuery2 sq, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RunSavedQuery2", new object[] {
                        qid,
                        sendDetails,
                        sq}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads slot 1 as SavedQuery2. Pairing this with an IAsyncResult from BeginRunSavedQuery
        /// would cause a cast failure, because that reply carries the other query type.
        /// </summary>
        public int EndRunSavedQuery2(System.IAsyncResult asyncResult, out MantisLib.SavedQuery2 sq, out MantisLib.MantisItemExpanded[] items, out MantisLib.CloudColl clouds) {
            object[] results = this.EndInvoke(asyncResult);
            sq = ((MantisLib.SavedQuery2)(results[1]));
            items = ((MantisLib.MantisItemExpanded[])(results[2]));
            clouds = ((MantisLib.CloudColl)(results[3]));
            return ((int)(results[0]));
        }
        
        public void RunSavedQuery2Async(int qid, bool sendDetails, MantisLib.SavedQuery2 sq) {
            this.RunSavedQuery2Async(qid, sendDetails, sq, null);
        }
        
        /// <summary>
        /// Keeps its own completion delegate field, separate from RunSavedQuery's. Each operation
        /// therefore raises only its own Completed event.
        /// </summary>
        public void RunSavedQuery2Async(int qid, bool sendDetails, MantisLib.SavedQuery2 sq, object userState) {
            if ((this.RunSavedQuery2OperationCompleted == null)) {
                this.RunSavedQuery2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnRunSavedQuery2OperationCompleted);
            }
            this.InvokeAsync("RunSavedQuery2", new object[] {
                        qid,
                        sendDetails,
                        sq}, this.RunSavedQuery2OperationCompleted, userState);
        }
        
        private void OnRunSavedQuery2OperationCompleted(object arg) {
            if ((this.RunSavedQuery2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RunSavedQuery2Completed(this, new RunSavedQuery2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a full-detail item together with a comment. Only the int in slot 0 comes back, so
        /// the mItem instance passed in is not updated from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ModifyItemFromSCC", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ModifyItemFromSCC(MantisLib.MantisItemFullDetail mItem, MantisLib.MantisItemComment comment) {
            object[] results = this.Invoke("ModifyItemFromSCC", new object[] {
                        mItem,
                        comment});
            // A single-element reply: slot 0 is the only value the service returns for this
            // operation.
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginModifyItemFromSCC(MantisLib.MantisItemFullDetail mItem, MantisLib.MantisItemComment comment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyItemFromSCC", new object[] {
                        mItem,
                        comment}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns slot 0 only. Any failure from the asynchronous call is rethrown here rather than
        /// in the callback.
        /// </summary>
        public int EndModifyItemFromSCC(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void ModifyItemFromSCCAsync(MantisLib.MantisItemFullDetail mItem, MantisLib.MantisItemComment comment) {
            this.ModifyItemFromSCCAsync(mItem, comment, null);
        }
        
        /// <summary>
        /// Shares the lazy-delegate and userState rules of QueryItemsAsync.
        /// </summary>
        public void ModifyItemFromSCCAsync(MantisLib.MantisItemFullDetail mItem, MantisLib.MantisItemComment comment, object userState) {
            if ((this.ModifyItemFromSCCOperationCompleted == null)) {
                this.ModifyItemFromSCCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyItemFromSCCOperationCompleted);
            }
            this.InvokeAsync("ModifyItemFromSCC", new object[] {
                        mItem,
                        comment}, this.ModifyItemFromSCCOperationCompleted, userState);
        }
        
        private void OnModifyItemFromSCCOperationCompleted(object arg) {
            if ((this.ModifyItemFromSCCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyItemFromSCCCompleted(this, new ModifyItemFromSCCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends mItem one way. Unlike ModifyItem2, the caller's object is left as it was, and only
        /// the int result is read.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ModifyItem", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ModifyItem(MantisLib.MantisItem mItem) {
            object[] results = this.Invoke("ModifyItem", new object[] {
                        mItem});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginModifyItem(MantisLib.MantisItem mItem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyItem", new object[] {
                        mItem}, callback, asyncState);
        }
        
        public int EndModifyItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void ModifyItemAsync(MantisLib.MantisItem mItem) {
            this.ModifyItemAsync(mItem, null);
        }
        
        public void ModifyItemAsync(MantisLib.MantisItem mItem, object userState) {
            if ((this.ModifyItemOperationCompleted == null)) {
                this.ModifyItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyItemOperationCompleted);
            }
            this.InvokeAsync("ModifyItem", new object[] {
                        mItem}, this.ModifyItemOperationCompleted, userState);
        }
        
        private void OnModifyItemOperationCompleted(object arg) {
            if ((this.ModifyItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyItemCompleted(this, new ModifyItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request as ModifyItem, but mItem is a ref parameter. After the call the caller's
        /// variable points to the item deserialized from slot 1, so fields filled in by the service
        /// become visible, and edits the caller makes to the old instance are no longer reachable
        /// through the variable.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ModifyItem2", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ModifyItem2(ref MantisLib.MantisItem mItem) {
            object[] results = this.Invoke("ModifyItem2", new object[] {
                        mItem});
            // Assigned before the return value is read. If the cast of slot 0 were to fail, mItem
            // would already hold the reply object.
            mItem = ((MantisLib.MantisItem)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Takes mItem by value. The service's returned item is only available from
        /// EndModifyItem2's out parameter.
        /// </summary>
        public System.IAsyncResult BeginModifyItem2(MantisLib.MantisItem mItem, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyItem2", new object[] {
                        mItem}, callback, asyncState);
        }
        
        /// <summary>
        /// Slot 1 carries the returned item and slot 0 the int, the same layout as the blocking
        /// ModifyItem2.
        /// </summary>
        public int EndModifyItem2(System.IAsyncResult asyncResult, out MantisLib.MantisItem mItem) {
            object[] results = this.EndInvoke(asyncResult);
            mItem = ((MantisLib.MantisItem)(results[1]));
            return ((int)(results[0]));
        }
        
        public void ModifyItem2Async(MantisLib.MantisItem mItem) {
            this.ModifyItem2Async(mItem, null);
        }
        
        /// <summary>
        /// Shares the lazy-delegate and userState rules of QueryItemsAsync. Subscribers read the
        /// returned item through ModifyItem2CompletedEventArgs.
        /// </summary>
        public void ModifyItem2Async(MantisLib.MantisItem mItem, object userState) {
            if ((this.ModifyItem2OperationCompleted == null)) {
                this.ModifyItem2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyItem2OperationCompleted);
            }
            this.InvokeAsync("ModifyItem2", new object[] {
                        mItem}, this.ModifyItem2OperationCompleted, userState);
        }
        
        private void OnModifyItem2OperationCompleted(object arg) {
            if ((this.ModifyItem2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyItem2Completed(this, new ModifyItem2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds one item and reads only the int in slot 0. The order of the two attributes has no
        /// effect on how the call is built.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/AddItem", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int AddItem(MantisLib.MantisItem item) {
            object[] results = this.Invoke("AddItem", new object[] {
                        item});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Starts AddItem without blocking. The int result is read by EndAddItem.
        /// </summary>
        public System.IAsyncResult BeginAddItem(MantisLib.MantisItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddItem", new object[] {
                        item}, callback, asyncState);
        }
        
        public int EndAddItem(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void AddItemAsync(MantisLib.MantisItem item) {
            this.AddItemAsync(item, null);
        }
        
        /// <summary>
        /// Shares the lazy-delegate and userState rules of QueryItemsAsync.
        /// </summary>
        public void AddItemAsync(MantisLib.MantisItem item, object userState) {
            if ((this.AddItemOperationCompleted == null)) {
                this.AddItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddItemOperationCompleted);
            }
            this.InvokeAsync("AddItem", new object[] {
                        item}, this.AddItemOperationCompleted, userState);
        }
        
        private void OnAddItemOperationCompleted(object arg) {
            if ((this.AddItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddItemCompleted(this, new AddItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Like AddItem, but item is a ref parameter. The caller's variable is replaced with the
        /// item the service sends back in slot 1, so values the service sets on the new item reach
        /// the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/AddItem2", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int AddItem2(ref MantisLib.MantisItem item) {
            object[] results = this.Invoke("AddItem2", new object[] {
                        item});
            // Overwrites the caller's reference before slot 0 is unboxed, mirroring ModifyItem2.
            item = ((MantisLib.MantisItem)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Takes item by value. The service's version of the added item comes back through
        /// EndAddItem2.
        /// </summary>
        public System.IAsyncResult BeginAddItem2(MantisLib.MantisItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddItem2", new object[] {
                        item}, callback, asyncState);
        }
        
        /// <summary>
        /// Same two-slot layout as the blocking AddItem2: the int in slot 0 and the item in slot 1.
        /// </summary>
        public int EndAddItem2(System.IAsyncResult asyncResult, out MantisLib.MantisItem item) {
            object[] results = this.EndInvoke(asyncResult);
            item = ((MantisLib.MantisItem)(results[1]));
            return ((int)(results[0]));
        }
        
        public void AddItem2Async(MantisLib.MantisItem item) {
            this.AddItem2Async(item, null);
        }
        
        public void AddItem2Async(MantisLib.MantisItem item, object userState) {
            if ((this.AddItem2OperationCompleted == null)) {
                this.AddItem2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddItem2OperationCompleted);
            }
            this.InvokeAsync("AddItem2", new object[] {
                        item}, this.AddItem2OperationCompleted, userState);
        }
        
        private void OnAddItem2OperationCompleted(object arg) {
            if ((this.AddItem2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddItem2Completed(this, new AddItem2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds one item through a separate service operation and, like AddItem, reads only the int
        /// in slot 0. The item passed in is not updated.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/AddItemExternal", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddItemExternal(MantisLib.MantisItem item) {
            object[] results = this.Invoke("AddItemExternal", new object[] {
                        item});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginAddItemExternal(MantisLib.MantisItem item, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddItemExternal", new object[] {
                        item}, callback, asyncState);
        }
        
        public int EndAddItemExternal(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void AddItemExternalAsync(MantisLib.MantisItem item) {
            this.AddItemExternalAsync(item, null);
        }
        
        /// <summary>
        /// Shares the lazy-delegate and userState rules of QueryItemsAsync.
        /// </summary>
        public void AddItemExternalAsync(MantisLib.MantisItem item, object userState) {
            if ((this.AddItemExternalOperationCompleted == null)) {
                this.AddItemExternalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddItemExternalOperationCompleted);
            }
            this.InvokeAsync("AddItemExternal", new object[] {
                        item}, this.AddItemExternalOperationCompleted, userState);
        }
        
        private void OnAddItemExternalOperationCompleted(object arg) {
            if ((this.AddItemExternalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddItemExternalCompleted(this, new AddItemExternalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a preference name and receives its value as an out string in slot 1, with the int
        /// result in slot 0. On a fault, Invoke throws and strPrefValue is never assigned.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListUserPreference", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ListUserPreference(string strPrefName, out string strPrefValue) {
            object[] results = this.Invoke("ListUserPreference", new object[] {
                        strPrefName});
            // A reply without a value element leaves this string null, so callers should handle
            // null before using it.
            strPrefValue = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginListUserPreference(string strPrefName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListUserPreference", new object[] {
                        strPrefName}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same two slots as ListUserPreference. It must be paired with the IAsyncResult
        /// from BeginListUserPreference.
        /// </summary>
        public int EndListUserPreference(System.IAsyncResult asyncResult, out string strPrefValue) {
            object[] results = this.EndInvoke(asyncResult);
            strPrefValue = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        public void ListUserPreferenceAsync(string strPrefName) {
            this.ListUserPreferenceAsync(strPrefName, null);
        }
        
        /// <summary>
        /// Shares the lazy-delegate and userState rules of QueryItemsAsync. The value string is
        /// exposed through ListUserPreferenceCompletedEventArgs.
        /// </summary>
        public void ListUserPreferenceAsync(string strPrefName, object userState) {
            if ((this.ListUserPreferenceOperationCompleted == null)) {
                this.ListUserPreferenceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListUserPreferenceOperationCompleted);
            }
            this.InvokeAsync("ListUserPreference", new object[] {
                        strPrefName}, this.ListUserPreferenceOperationCompleted, userState);
        }
        
        private void OnListUserPreferenceOperationCompleted(object arg) {
            if ((this.ListUserPreferenceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListUserPreferenceCompleted(this, new ListUserPreferenceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends an array of items in one request and reads back a single int. Nothing in the array
        /// is updated from the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ModifyItems", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ModifyItems(MantisLib.MantisItem[] mItems) {
            object[] results = this.Invoke("ModifyItems", new object[] {
                        mItems});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginModifyItems(MantisLib.MantisItem[] mItems, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyItems", new object[] {
                        mItems}, callback, asyncState);
        }
        
        public int EndModifyItems(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void ModifyItemsAsync(MantisLib.MantisItem[] mItems) {
            this.ModifyItemsAsync(mItems, null);
        }
        
        /// <summary>
        /// Shares the lazy-delegate and userState rules of QueryItemsAsync.
        /// </summary>
        public void ModifyItemsAsync(MantisLib.MantisItem[] mItems, object userState) {
            if ((this.ModifyItemsOperationCompleted == null)) {
                this.ModifyItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyItemsOperationCompleted);
            }
            this.InvokeAsync("ModifyItems", new object[] {
                        mItems}, this.ModifyItemsOperationCompleted, userState);
        }
        
        private void OnModifyItemsOperationCompleted(object arg) {
            if ((this.ModifyItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyItemsCompleted(this, new ModifyItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the item ids, one comment and the bResolve flag, in that order. Unlike the other
        /// operations here, the result in slot 0 is an int array rather than a single int, and
        /// there are no out slots.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/UpdateItemsFromSCC", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int[] UpdateItemsFromSCC(int[] itemIDs, MantisLib.MantisItemComment comment, bool bResolve) {
            object[] results = this.Invoke("UpdateItemsFromSCC", new object[] {
                        itemIDs,
                        comment,
                        bResolve});
            // Casts slot 0 to int[]. If the reply carries no array, a null comes back instead of
            // an empty array.
            return ((int[])(results[0]));
        }
        
        public System.IAsyncResult BeginUpdateItemsFromSCC(int[] itemIDs, MantisLib.MantisItemComment comment, bool bResolve, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateItemsFromSCC", new object[] {
                        itemIDs,
                        comment,
                        bResolve}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the same int array as the blocking call. Failures of the asynchronous exchange
        /// are rethrown here.
        /// </summary>
        public int[] EndUpdateItemsFromSCC(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int[])(results[0]));
        }
        
        public void UpdateItemsFromSCCAsync(int[] itemIDs, MantisLib.MantisItemComment comment, bool bResolve) {
            this.UpdateItemsFromSCCAsync(itemIDs, comment, bResolve, null);
        }
        
        /// <summary>
        /// Shares the lazy-delegate and userState rules of QueryItemsAsync.
        /// </summary>
        public void UpdateItemsFromSCCAsync(int[] itemIDs, MantisLib.MantisItemComment comment, bool bResolve, object userState) {
            if ((this.UpdateItemsFromSCCOperationCompleted == null)) {
                this.UpdateItemsFromSCCOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateItemsFromSCCOperationCompleted);
            }
            this.InvokeAsync("UpdateItemsFromSCC", new object[] {
                        itemIDs,
                        comment,
                        bResolve}, this.UpdateItemsFromSCCOperationCompleted, userState);
        }
        
        private void OnUpdateItemsFromSCCOperationCompleted(object arg) {
            if ((this.UpdateItemsFromSCCCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateItemsFromSCCCompleted(this, new UpdateItemsFromSCCCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends an item array together with one comment in a single request and reads back the int
        /// in slot 0. The items passed in are left as they were.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/BatchModifyItems", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BatchModifyItems(MantisLib.MantisItem[] items, MantisLib.MantisItemComment comment) {
            object[] results = this.Invoke("BatchModifyItems", new object[] {
                        items,
                        comment});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Starts BatchModifyItems without blocking. When the exchange finishes, slot 0 of the
        /// array returned by the base EndInvoke holds the int result.
        /// </summary>
        public System.IAsyncResult BeginBatchModifyItems(MantisLib.MantisItem[] items, MantisLib.MantisItemComment comment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BatchModifyItems", new object[] {
                        items,
                        comment}, callback, asyncState);
        }
    }
}

#pragma warning restore 1591
