/*
 * Client-side SOAP calls for a group of item, summary, tag, audit and query operations on a remote
 * service, each offered in three calling styles over one wire operation. The synchronous method
 * passes its arguments in declared order to Invoke and unpacks the returned object array: slot 0
 * holds the return value and later slots hold the out parameters in signature order. The Begin/End
 * pair wraps the same call in the IAsyncResult pattern, and each End method must receive the
 * IAsyncResult from its matching Begin. The event-based Async overloads lazily create one
 * SendOrPostCallback per operation, which unwraps InvokeCompletedEventArgs and raises that
 * operation's Completed event with typed arguments. Every synchronous call is marked to send the
 * VaultAuthValue member as a SOAP header, and disabling warning 1591 stops the public members from
 * raising missing-XML-comment warnings.
 */
#pragma warning disable 1591

namespace VaultClientNetLib.DragnetService {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using VaultLib;
    using MantisLib;
    
    
    /// <remarks/>
    public partial class DragnetWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListSystemFields", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListSystemFields(out MantisSystemField[] customFields) {
            // Invoke finds this method's SOAP attributes by the name string, so the string must
            // match the method name exactly. An empty argument array is sent because the operation
            // takes no inputs.
            object[] results = this.Invoke("ListSystemFields", new object[0]);
            // Slot 1 holds the first out parameter. A null slot passes through the cast as null,
            // while a value of any other type throws InvalidCastException.
            customFields = ((MantisSystemField[])(results[1]));
            // The int result always sits at slot 0, ahead of the out values. Unboxing throws if
            // that slot is null, so a response without a return element fails here rather than
            // yielding 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListSystemFields(System.AsyncCallback callback, object asyncState) {
            // Starts the same operation without blocking the caller. The returned IAsyncResult is
            // the only handle for EndListSystemFields to collect the result or any fault.
            return this.BeginInvoke("ListSystemFields", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListSystemFields(System.IAsyncResult asyncResult, out MantisSystemField[] customFields) {
            // EndInvoke waits for completion and rethrows any SOAP fault or transport error. When
            // it throws, the out array is never assigned and the caller sees only the exception.
            object[] results = this.EndInvoke(asyncResult);
            customFields = ((MantisSystemField[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListSystemFieldsAsync() {
            // Delegates with a null user state, so completion events raised for this call carry
            // UserState null. Callers running several of these at once cannot tell them apart with
            // this overload.
            this.ListSystemFieldsAsync(null);
        }
        
        /// <remarks/>
        public void ListSystemFieldsAsync(object userState) {
            // The callback is built once and cached in a field. Later calls reuse that delegate
            // instead of allocating a new one each time.
            if ((this.ListSystemFieldsOperationCompleted == null)) {
                this.ListSystemFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListSystemFieldsOperationCompleted);
            }
            // InvokeAsync captures the current synchronization context, so the completion callback
            // runs on that context (for example a UI thread) when one exists, or on a pool thread
            // otherwise.
            this.InvokeAsync("ListSystemFields", new object[0], this.ListSystemFieldsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs after every asynchronous ListSystemFields call, whether it succeeded, failed or was
        /// cancelled. With no subscriber the outcome is dropped, including any error.
        /// </summary>
        private void OnListSystemFieldsOperationCompleted(object arg) {
            if ((this.ListSystemFieldsCompleted != null)) {
                // The framework supplies InvokeCompletedEventArgs here. Its Results array uses the
                // same slot layout as the synchronous call: slot 0 the int, slot 1 the field
                // array.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState are forwarded unchanged with the raw Results.
                // Handlers should check Error and Cancelled before reading any typed result.
                this.ListSystemFieldsCompleted(this, new ListSystemFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListSummaries", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListSummaries(int pid, string summaryColumn, out MilestoneSummary[] summaries) {
            // Arguments are placed in declared order, pid then summaryColumn. The serializer maps
            // array positions onto the wrapped request's child elements, so reordering this array
            // would send the values under the wrong names.
            object[] results = this.Invoke("ListSummaries", new object[] {
                        pid,
                        summaryColumn});
            // Slot 1 carries the summaries array produced by the server for the given pid and
            // summaryColumn.
            summaries = ((MilestoneSummary[])(results[1]));
            // Slot 0 is the operation's int return value, read after the out parameter has been
            // filled.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListSummaries(int pid, string summaryColumn, System.AsyncCallback callback, object asyncState) {
            // Builds the same two-element argument array as ListSummaries, so the synchronous and
            // asynchronous forms send identical requests.
            return this.BeginInvoke("ListSummaries", new object[] {
                        pid,
                        summaryColumn}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListSummaries(System.IAsyncResult asyncResult, out MilestoneSummary[] summaries) {
            // Rethrows any failure of the call started by BeginListSummaries. The IAsyncResult
            // must come from that Begin method, not from another operation's.
            object[] results = this.EndInvoke(asyncResult);
            summaries = ((MilestoneSummary[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListSummariesAsync(int pid, string summaryColumn) {
            // Forwards with a null user state, so ListSummariesCompleted receives UserState null
            // for this call.
            this.ListSummariesAsync(pid, summaryColumn, null);
        }
        
        /// <remarks/>
        public void ListSummariesAsync(int pid, string summaryColumn, object userState) {
            // The delegate is created on first use only, and this cached callback is shared by all
            // later ListSummariesAsync calls on this instance.
            if ((this.ListSummariesOperationCompleted == null)) {
                this.ListSummariesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListSummariesOperationCompleted);
            }
            // The argument order matches the synchronous ListSummaries, pid then summaryColumn, so
            // the same request body is produced.
            this.InvokeAsync("ListSummaries", new object[] {
                        pid,
                        summaryColumn}, this.ListSummariesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion from InvokeAsync on the captured context and turns it into the
        /// typed ListSummariesCompleted event.
        /// </summary>
        private void OnListSummariesOperationCompleted(object arg) {
            // With no handler attached, the outcome of the asynchronous call is ignored.
            if ((this.ListSummariesCompleted != null)) {
                // The untyped callback argument is cast to InvokeCompletedEventArgs to reach
                // Results, Error, Cancelled and UserState.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw Results in ListSummariesCompletedEventArgs so handlers get a typed
                // view using the same slot layout as the synchronous call.
                this.ListSummariesCompleted(this, new ListSummariesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/GetOpenItemTags", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetOpenItemTags(int projID, bool bOrderFlatAlpha, int pageBy, [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfCloudItem")] [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] out CloudItem[][] cloudItems) {
            // Three arguments are sent in declared order: projID, bOrderFlatAlpha, then pageBy.
            // Their positions must match the parameter list because the serializer binds values by
            // position.
            object[] results = this.Invoke("GetOpenItemTags", new object[] {
                        projID,
                        bOrderFlatAlpha,
                        pageBy});
            // The result is jagged: an array of CloudItem arrays. The two XmlArrayItem attributes
            // on the out parameter name the outer and nested levels, and this cast relies on the
            // response having that two-level shape.
            cloudItems = ((CloudItem[][])(results[1]));
            // Slot 0 holds the int return value; the cloud data is read from slot 1 first because
            // out parameters must be assigned before returning.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetOpenItemTags(int projID, bool bOrderFlatAlpha, int pageBy, System.AsyncCallback callback, object asyncState) {
            // Sends the same three arguments as GetOpenItemTags without blocking, returning the
            // IAsyncResult the caller must later hand to EndGetOpenItemTags.
            return this.BeginInvoke("GetOpenItemTags", new object[] {
                        projID,
                        bOrderFlatAlpha,
                        pageBy}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetOpenItemTags(System.IAsyncResult asyncResult, out CloudItem[][] cloudItems) {
            // Blocks until the started call finishes, rethrowing any fault before the jagged array
            // is assigned.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks the same two-level CloudItem structure as the synchronous method.
            cloudItems = ((CloudItem[][])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetOpenItemTagsAsync(int projID, bool bOrderFlatAlpha, int pageBy) {
            // Uses a null user state, so concurrent calls through this overload share an identical
            // UserState in their events.
            this.GetOpenItemTagsAsync(projID, bOrderFlatAlpha, pageBy, null);
        }
        
        /// <remarks/>
        public void GetOpenItemTagsAsync(int projID, bool bOrderFlatAlpha, int pageBy, object userState) {
            // Lazily creates the per-operation completion delegate; it is kept in a field so later
            // calls reuse it.
            if ((this.GetOpenItemTagsOperationCompleted == null)) {
                this.GetOpenItemTagsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOpenItemTagsOperationCompleted);
            }
            // Starts the request with the cached callback and the caller's user state, which comes
            // back unchanged in GetOpenItemTagsCompleted.
            this.InvokeAsync("GetOpenItemTags", new object[] {
                        projID,
                        bOrderFlatAlpha,
                        pageBy}, this.GetOpenItemTagsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Bridges the untyped completion callback to the typed GetOpenItemTagsCompleted event.
        /// </summary>
        private void OnGetOpenItemTagsOperationCompleted(object arg) {
            if ((this.GetOpenItemTagsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass straight through; handlers must
                // check Error before reading the tag data.
                this.GetOpenItemTagsCompleted(this, new GetOpenItemTagsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListAtAGlance", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListAtAGlance(int pid, out MilestoneAaG[] ataglance) {
            // The only argument is pid, sent as a one-element array.
            object[] results = this.Invoke("ListAtAGlance", new object[] {
                        pid});
            // Slot 1 holds the MilestoneAaG array for that pid; null passes through the cast
            // unchanged.
            ataglance = ((MilestoneAaG[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListAtAGlance(int pid, System.AsyncCallback callback, object asyncState) {
            // Begin form of ListAtAGlance; pair it with EndListAtAGlance using the returned
            // IAsyncResult.
            return this.BeginInvoke("ListAtAGlance", new object[] {
                        pid}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListAtAGlance(System.IAsyncResult asyncResult, out MilestoneAaG[] ataglance) {
            // Waits for the call and rethrows any failure before the out array is set.
            object[] results = this.EndInvoke(asyncResult);
            ataglance = ((MilestoneAaG[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListAtAGlanceAsync(int pid) {
            // Forwards with null user state to the full overload.
            this.ListAtAGlanceAsync(pid, null);
        }
        
        /// <remarks/>
        public void ListAtAGlanceAsync(int pid, object userState) {
            // The completion delegate is created once per client instance and reused afterwards.
            if ((this.ListAtAGlanceOperationCompleted == null)) {
                this.ListAtAGlanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListAtAGlanceOperationCompleted);
            }
            // The caller's user state is handed to InvokeAsync and returned in
            // ListAtAGlanceCompleted, letting handlers match results to requests.
            this.InvokeAsync("ListAtAGlance", new object[] {
                        pid}, this.ListAtAGlanceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the raw completion into ListAtAGlanceCompleted; with no subscriber, nothing
        /// happens.
        /// </summary>
        private void OnListAtAGlanceOperationCompleted(object arg) {
            if ((this.ListAtAGlanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListAtAGlanceCompleted(this, new ListAtAGlanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/IsItemIDValid", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsItemIDValid(int itemid) {
            // Sends the item id as the only argument. This operation has no out parameters, so the
            // response carries only the return value.
            object[] results = this.Invoke("IsItemIDValid", new object[] {
                        itemid});
            // Only slot 0 is read. Unboxing to bool throws if the slot is null, so a missing value
            // surfaces as an exception rather than false.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginIsItemIDValid(int itemid, System.AsyncCallback callback, object asyncState) {
            // Begin form of IsItemIDValid, sending the same single argument.
            return this.BeginInvoke("IsItemIDValid", new object[] {
                        itemid}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndIsItemIDValid(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the call. Because there are no out parameters, only the bool
            // at slot 0 is needed afterwards.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IsItemIDValidAsync(int itemid) {
            // Forwards with a null user state.
            this.IsItemIDValidAsync(itemid, null);
        }
        
        /// <remarks/>
        public void IsItemIDValidAsync(int itemid, object userState) {
            // Lazily creates and caches the completion delegate for this operation.
            if ((this.IsItemIDValidOperationCompleted == null)) {
                this.IsItemIDValidOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsItemIDValidOperationCompleted);
            }
            // Sends the single item id asynchronously; the result arrives later through
            // IsItemIDValidCompleted.
            this.InvokeAsync("IsItemIDValid", new object[] {
                        itemid}, this.IsItemIDValidOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises IsItemIDValidCompleted with the raw results when a handler is attached.
        /// </summary>
        private void OnIsItemIDValidOperationCompleted(object arg) {
            if ((this.IsItemIDValidCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsItemIDValidCompleted(this, new IsItemIDValidCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListItemForEdit", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListItemForEdit(int itemid, out MantisItem item) {
            // Sends the item id and expects one MantisItem back, not an array.
            object[] results = this.Invoke("ListItemForEdit", new object[] {
                        itemid});
            // Slot 1 is cast to a single MantisItem; a null slot leaves item null.
            item = ((MantisItem)(results[1]));
            // Slot 0 is the int return value, which the caller receives alongside the item.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListItemForEdit(int itemid, System.AsyncCallback callback, object asyncState) {
            // Begin form of ListItemForEdit; the IAsyncResult must later go to EndListItemForEdit.
            return this.BeginInvoke("ListItemForEdit", new object[] {
                        itemid}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListItemForEdit(System.IAsyncResult asyncResult, out MantisItem item) {
            // Rethrows any failure; item is assigned only when the call succeeds.
            object[] results = this.EndInvoke(asyncResult);
            item = ((MantisItem)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListItemForEditAsync(int itemid) {
            // Forwards with a null user state.
            this.ListItemForEditAsync(itemid, null);
        }
        
        /// <remarks/>
        public void ListItemForEditAsync(int itemid, object userState) {
            // The completion delegate is built on first use and reused by later calls on this
            // instance.
            if ((this.ListItemForEditOperationCompleted == null)) {
                this.ListItemForEditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListItemForEditOperationCompleted);
            }
            // Starts the call; the user state comes back in ListItemForEditCompleted so handlers
            // can match it to the request.
            this.InvokeAsync("ListItemForEdit", new object[] {
                        itemid}, this.ListItemForEditOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the untyped completion into ListItemForEditCompleted when someone is subscribed.
        /// </summary>
        private void OnListItemForEditOperationCompleted(object arg) {
            if ((this.ListItemForEditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListItemForEditCompleted(this, new ListItemForEditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListItemFullDetails", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListItemFullDetails(int itemID, out MantisItemFullDetail mItem) {
            // Sends itemID alone; the response holds one MantisItemFullDetail in slot 1 and the
            // int result in slot 0.
            object[] results = this.Invoke("ListItemFullDetails", new object[] {
                        itemID});
            // Single-object cast, not an array; null passes through if the server returned no
            // detail.
            mItem = ((MantisItemFullDetail)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListItemFullDetails(int itemID, System.AsyncCallback callback, object asyncState) {
            // Begin form of ListItemFullDetails using the same one-element argument array.
            return this.BeginInvoke("ListItemFullDetails", new object[] {
                        itemID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListItemFullDetails(System.IAsyncResult asyncResult, out MantisItemFullDetail mItem) {
            // Blocks until completion and rethrows any fault before mItem is assigned.
            object[] results = this.EndInvoke(asyncResult);
            mItem = ((MantisItemFullDetail)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListItemFullDetailsAsync(int itemID) {
            // Forwards with a null user state.
            this.ListItemFullDetailsAsync(itemID, null);
        }
        
        /// <remarks/>
        public void ListItemFullDetailsAsync(int itemID, object userState) {
            // Creates the cached completion delegate once, on the first asynchronous call.
            if ((this.ListItemFullDetailsOperationCompleted == null)) {
                this.ListItemFullDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListItemFullDetailsOperationCompleted);
            }
            // Starts the request; the outcome is delivered through ListItemFullDetailsCompleted.
            this.InvokeAsync("ListItemFullDetails", new object[] {
                        itemID}, this.ListItemFullDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Results, Error, Cancelled and UserState to ListItemFullDetailsCompleted
        /// subscribers.
        /// </summary>
        private void OnListItemFullDetailsOperationCompleted(object arg) {
            if ((this.ListItemFullDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListItemFullDetailsCompleted(this, new ListItemFullDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListOpenItems", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListOpenItems(int pid, bool bSendDetails, out MantisItemExpanded[] meiColl, out CloudColl clouds) {
            // Sends pid then bSendDetails. This operation returns two out values, so the result
            // array has three slots.
            object[] results = this.Invoke("ListOpenItems", new object[] {
                        pid,
                        bSendDetails});
            // Slot 1 is the first out parameter in the signature, the expanded item array.
            meiColl = ((MantisItemExpanded[])(results[1]));
            // Slot 2 is the second out parameter, the CloudColl. The slot order follows the out
            // parameters' order in the signature, so swapping them there would break these casts.
            clouds = ((CloudColl)(results[2]));
            // Slot 0 is still the int return value, even though two out values follow it.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListOpenItems(int pid, bool bSendDetails, System.AsyncCallback callback, object asyncState) {
            // Begin form of ListOpenItems, sending the same two arguments.
            return this.BeginInvoke("ListOpenItems", new object[] {
                        pid,
                        bSendDetails}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListOpenItems(System.IAsyncResult asyncResult, out MantisItemExpanded[] meiColl, out CloudColl clouds) {
            // Waits for completion and rethrows any fault; neither out value is assigned on
            // failure.
            object[] results = this.EndInvoke(asyncResult);
            // Unpacks in the same order as the synchronous method: items from slot 1, clouds from
            // slot 2.
            meiColl = ((MantisItemExpanded[])(results[1]));
            clouds = ((CloudColl)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListOpenItemsAsync(int pid, bool bSendDetails) {
            // Forwards with a null user state.
            this.ListOpenItemsAsync(pid, bSendDetails, null);
        }
        
        /// <remarks/>
        public void ListOpenItemsAsync(int pid, bool bSendDetails, object userState) {
            // Lazily creates and caches the completion delegate.
            if ((this.ListOpenItemsOperationCompleted == null)) {
                this.ListOpenItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListOpenItemsOperationCompleted);
            }
            // Arguments go in the same order as the synchronous call so the request body matches.
            this.InvokeAsync("ListOpenItems", new object[] {
                        pid,
                        bSendDetails}, this.ListOpenItemsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ListOpenItemsCompleted with the three-slot Results array when a handler exists.
        /// </summary>
        private void OnListOpenItemsOperationCompleted(object arg) {
            if ((this.ListOpenItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListOpenItemsCompleted(this, new ListOpenItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListMyOpenItems", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListMyOpenItems(int pid, bool bSendDetails, out MantisItemExpanded[] meiColl, out CloudColl clouds) {
            // Same argument and result layout as ListOpenItems; only the operation name sent to
            // the server differs.
            object[] results = this.Invoke("ListMyOpenItems", new object[] {
                        pid,
                        bSendDetails});
            // Slot 1 holds the item array.
            meiColl = ((MantisItemExpanded[])(results[1]));
            // Slot 2 holds the CloudColl.
            clouds = ((CloudColl)(results[2]));
            // Slot 0 holds the int return value.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListMyOpenItems(int pid, bool bSendDetails, System.AsyncCallback callback, object asyncState) {
            // Begin form of ListMyOpenItems.
            return this.BeginInvoke("ListMyOpenItems", new object[] {
                        pid,
                        bSendDetails}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListMyOpenItems(System.IAsyncResult asyncResult, out MantisItemExpanded[] meiColl, out CloudColl clouds) {
            // Rethrows any failure from the call started by BeginListMyOpenItems.
            object[] results = this.EndInvoke(asyncResult);
            meiColl = ((MantisItemExpanded[])(results[1]));
            clouds = ((CloudColl)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListMyOpenItemsAsync(int pid, bool bSendDetails) {
            // Forwards with a null user state.
            this.ListMyOpenItemsAsync(pid, bSendDetails, null);
        }
        
        /// <remarks/>
        public void ListMyOpenItemsAsync(int pid, bool bSendDetails, object userState) {
            // Caches the completion delegate on first use.
            if ((this.ListMyOpenItemsOperationCompleted == null)) {
                this.ListMyOpenItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListMyOpenItemsOperationCompleted);
            }
            // Starts the request; results arrive through ListMyOpenItemsCompleted.
            this.InvokeAsync("ListMyOpenItems", new object[] {
                        pid,
                        bSendDetails}, this.ListMyOpenItemsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the raw completion into ListMyOpenItemsCompleted for any subscriber.
        /// </summary>
        private void OnListMyOpenItemsOperationCompleted(object arg) {
            if ((this.ListMyOpenItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListMyOpenItemsCompleted(this, new ListMyOpenItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListAttachmentInfo", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListAttachmentInfo(int msgID, int attId, out MantisItemAttachmentFullDetail maifd) {
            // Sends msgID then attId; both are plain ints and are bound by position, so their
            // order must match the parameter list.
            object[] results = this.Invoke("ListAttachmentInfo", new object[] {
                        msgID,
                        attId});
            // Slot 1 is a single MantisItemAttachmentFullDetail, not an array.
            maifd = ((MantisItemAttachmentFullDetail)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListAttachmentInfo(int msgID, int attId, System.AsyncCallback callback, object asyncState) {
            // Begin form of ListAttachmentInfo with the same two arguments.
            return this.BeginInvoke("ListAttachmentInfo", new object[] {
                        msgID,
                        attId}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListAttachmentInfo(System.IAsyncResult asyncResult, out MantisItemAttachmentFullDetail maifd) {
            // Waits for completion; maifd is assigned only when no fault is rethrown.
            object[] results = this.EndInvoke(asyncResult);
            maifd = ((MantisItemAttachmentFullDetail)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListAttachmentInfoAsync(int msgID, int attId) {
            // Forwards with a null user state.
            this.ListAttachmentInfoAsync(msgID, attId, null);
        }
        
        /// <remarks/>
        public void ListAttachmentInfoAsync(int msgID, int attId, object userState) {
            // The completion delegate is created once and reused.
            if ((this.ListAttachmentInfoOperationCompleted == null)) {
                this.ListAttachmentInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListAttachmentInfoOperationCompleted);
            }
            // Starts the call; the outcome is reported through ListAttachmentInfoCompleted.
            this.InvokeAsync("ListAttachmentInfo", new object[] {
                        msgID,
                        attId}, this.ListAttachmentInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the raw completion data to ListAttachmentInfoCompleted subscribers.
        /// </summary>
        private void OnListAttachmentInfoOperationCompleted(object arg) {
            if ((this.ListAttachmentInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListAttachmentInfoCompleted(this, new ListAttachmentInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListItemAudit", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListItemAudit(int itemid, out AuditTrail[] auditTrail) {
            // Sends the item id alone; the response carries an AuditTrail array in slot 1.
            object[] results = this.Invoke("ListItemAudit", new object[] {
                        itemid});
            // A null slot leaves auditTrail null.
            auditTrail = ((AuditTrail[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListItemAudit(int itemid, System.AsyncCallback callback, object asyncState) {
            // Begin form of ListItemAudit.
            return this.BeginInvoke("ListItemAudit", new object[] {
                        itemid}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListItemAudit(System.IAsyncResult asyncResult, out AuditTrail[] auditTrail) {
            // Rethrows any failure before auditTrail is assigned.
            object[] results = this.EndInvoke(asyncResult);
            auditTrail = ((AuditTrail[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListItemAuditAsync(int itemid) {
            // Forwards with a null user state.
            this.ListItemAuditAsync(itemid, null);
        }
        
        /// <remarks/>
        public void ListItemAuditAsync(int itemid, object userState) {
            // Creates and caches the completion delegate on first use.
            if ((this.ListItemAuditOperationCompleted == null)) {
                this.ListItemAuditOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListItemAuditOperationCompleted);
            }
            // Starts the call; the result arrives through ListItemAuditCompleted.
            this.InvokeAsync("ListItemAudit", new object[] {
                        itemid}, this.ListItemAuditOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ListItemAuditCompleted with the forwarded completion data when subscribed.
        /// </summary>
        private void OnListItemAuditOperationCompleted(object arg) {
            if ((this.ListItemAuditCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListItemAuditCompleted(this, new ListItemAuditCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/QueryItems2", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int QueryItems2(MantisItemQueryFilter2 qf, bool sendDetails, int nRows, out MantisItemExpanded[] items, out CloudColl clouds) {
            // The filter object is serialised by XmlSerializer into the request, followed by
            // sendDetails and nRows in that order; nothing is checked on the client side before
            // sending.
            object[] results = this.Invoke("QueryItems2", new object[] {
                        qf,
                        sendDetails,
                        nRows});
            // Slot 1 holds the matching items.
            items = ((MantisItemExpanded[])(results[1]));
            // Slot 2 holds the CloudColl, following the same two-out layout as ListOpenItems.
            clouds = ((CloudColl)(results[2]));
            // Slot 0 is the int return value.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginQueryItems2(MantisItemQueryFilter2 qf, bool sendDetails, int nRows, System.AsyncCallback callback, object asyncState) {
            // Begin form of QueryItems2, sending the same three arguments.
            return this.BeginInvoke("QueryItems2", new object[] {
                        qf,
                        sendDetails,
                        nRows}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndQueryItems2(System.IAsyncResult asyncResult, out MantisItemExpanded[] items, out CloudColl clouds) {
            // Waits for completion; neither items nor clouds is assigned if a fault is rethrown.
            object[] results = this.EndInvoke(asyncResult);
            items = ((MantisItemExpanded[])(results[1]));
            clouds = ((CloudColl)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void QueryItems2Async(MantisItemQueryFilter2 qf, bool sendDetails, int nRows) {
            // Forwards with a null user state.
            this.QueryItems2Async(qf, sendDetails, nRows, null);
        }
        
        /// <remarks/>
        public void QueryItems2Async(MantisItemQueryFilter2 qf, bool sendDetails, int nRows, object userState) {
            // Caches the completion delegate on the first asynchronous query.
            if ((this.QueryItems2OperationCompleted == null)) {
                this.QueryItems2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueryItems2OperationCompleted);
            }
            // Starts the query; filter, flag and row count keep the synchronous order.
            this.InvokeAsync("QueryItems2", new object[] {
                        qf,
                        sendDetails,
                        nRows}, this.QueryItems2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the untyped completion into QueryItems2Completed; with no subscriber the
        /// query's outcome, including errors, is discarded.
        /// </summary>
        private void OnQueryItems2OperationCompleted(object arg) {
            if ((this.QueryItems2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueryItems2Completed(this, new QueryItems2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
