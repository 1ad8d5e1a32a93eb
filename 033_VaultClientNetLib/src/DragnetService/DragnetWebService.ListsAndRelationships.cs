/*
 * Acts as a SOAP client proxy for a remote service's operations on categories, lookup lists, item
 * relationships, custom fields and changeset links, offering each in three calling styles. The
 * blocking form passes the method name and an object array of arguments to Invoke, then unpacks
 * the returned object array: the int status sits at index 0 and any out or ref value at index 1.
 * The Begin/End pair splits the same work between BeginInvoke and EndInvoke and unpacks the result
 * the same way. The event-based Async form creates one SendOrPostCallback per operation on first
 * use, starts InvokeAsync, and passes the finished call to a public Completed event. Every SOAP
 * method declares the VaultAuthValue header, so that member's current value is read for each
 * request.
 */
namespace VaultClientNetLib.DragnetService {
    public partial class DragnetWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
        public void ModifyCategoryAsync(int nPID, MantisLib.MantisCategory mCategory, object userState) {
            // The callback is created on the first event-based call and stored in this instance's
            // field, so later calls reuse the same delegate instead of allocating a new one each
            // time.
            if ((this.ModifyCategoryOperationCompleted == null)) {
                this.ModifyCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyCategoryOperationCompleted);
            }
            // InvokeAsync returns at once. The arguments are matched by position to the parameters
            // of the SOAP method registered under this name, so their order here must follow that
            // method's signature. The stored callback runs when the response or error arrives.
            this.InvokeAsync("ModifyCategory", new object[] {
                        nPID,
                        mCategory}, this.ModifyCategoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// InvokeAsync runs this callback through the synchronization context it captured, so a
        /// call started on a UI thread raises its event back on that thread. arg is the
        /// InvokeCompletedEventArgs that InvokeAsync produced.
        /// </summary>
        private void OnModifyCategoryOperationCompleted(object arg) {
            // If nothing has subscribed, the outcome of the call, including any error, is dropped
            // without notice.
            if ((this.ModifyCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState pass through unchanged. Results keeps
                // the layout the blocking calls unpack: status first, then any out or ref values.
                this.ModifyCategoryCompleted(this, new ModifyCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/AddCategory", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("nResult")]
        public int AddCategory(int nPID, ref MantisLib.MantisCategory mCategory) {
            // Invoke finds the SOAP description of the method named by the string and serializes
            // nPID and mCategory, in that order, into a wrapped literal request. It then blocks
            // until the response is deserialized. A SOAP fault or transport error is thrown as an
            // exception, so neither index below is reached.
            object[] results = this.Invoke("AddCategory", new object[] {
                        nPID,
                        mCategory});
            // Because mCategory is ref, the caller's variable is replaced by the category
            // deserialized from the response rather than keeping the object that was sent.
            mCategory = ((MantisLib.MantisCategory)(results[1]));
            // Index 0 holds the method's return value, which travels on the wire as the nResult
            // element named by the return attribute.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddCategory(int nPID, ref MantisLib.MantisCategory mCategory, System.AsyncCallback callback, object asyncState) {
            // Only the outgoing value of mCategory is read. This method never writes back to it,
            // and the category the service returns is handed out later through EndAddCategory's
            // out parameter.
            return this.BeginInvoke("AddCategory", new object[] {
                        nPID,
                        mCategory}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndAddCategory(System.IAsyncResult asyncResult, out MantisLib.MantisCategory mCategory) {
            // EndInvoke waits for the call begun with asyncResult to finish and rethrows any error
            // it met. The index casts below therefore run only on a successful response.
            object[] results = this.EndInvoke(asyncResult);
            // As in the blocking call, index 0 carries the nResult element and index 1 the
            // category the service returns.
            mCategory = ((MantisLib.MantisCategory)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AddCategoryAsync(int nPID, ref MantisLib.MantisCategory mCategory) {
            // Forwards with a null userState, so handlers of AddCategoryCompleted cannot tell
            // overlapping calls apart by their state object.
            this.AddCategoryAsync(nPID, ref mCategory, null);
        }
        
        /// <remarks/>
        public void AddCategoryAsync(int nPID, ref MantisLib.MantisCategory mCategory, object userState) {
            // Because the field is reused, every pending AddCategory call, whatever its userState,
            // reports through the same OnAddCategoryOperationCompleted method.
            if ((this.AddCategoryOperationCompleted == null)) {
                this.AddCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddCategoryOperationCompleted);
            }
            // mCategory is only read here, so the ref modifier does not change the caller's
            // variable. The category the service returns reaches subscribers inside the Results
            // array of the completion arguments.
            this.InvokeAsync("AddCategory", new object[] {
                        nPID,
                        mCategory}, this.AddCategoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the library's generic completion into the AddCategory-specific event.
        /// </summary>
        private void OnAddCategoryOperationCompleted(object arg) {
            if ((this.AddCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // For an event-based caller, these arguments are the only place where both the
                // status and the returned category arrive.
                this.AddCategoryCompleted(this, new AddCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/DeleteCategory", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("nResult")]
        public int DeleteCategory(int pid, int cid) {
            // Two ints are sent and matched by position to pid and cid. Swapping them in this
            // array would swap the two values on the wire.
            object[] results = this.Invoke("DeleteCategory", new object[] {
                        pid,
                        cid});
            // The response has no out values, so the array holds only the status at index 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteCategory(int pid, int cid, System.AsyncCallback callback, object asyncState) {
            // The returned IAsyncResult must later be passed to EndDeleteCategory. Until then, the
            // status and any fault stay with the pending call.
            return this.BeginInvoke("DeleteCategory", new object[] {
                        pid,
                        cid}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndDeleteCategory(System.IAsyncResult asyncResult) {
            // A fault from the service surfaces here as an exception, not at BeginDeleteCategory.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteCategoryAsync(int pid, int cid) {
            // Supplies a null userState to the overload below.
            this.DeleteCategoryAsync(pid, cid, null);
        }
        
        /// <remarks/>
        public void DeleteCategoryAsync(int pid, int cid, object userState) {
            // The callback is created once per instance and shared by every later
            // DeleteCategoryAsync call.
            if ((this.DeleteCategoryOperationCompleted == null)) {
                this.DeleteCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteCategoryOperationCompleted);
            }
            // The same pid, cid order as the blocking call applies here, because both name the
            // same SOAP method.
            this.InvokeAsync("DeleteCategory", new object[] {
                        pid,
                        cid}, this.DeleteCategoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// With no DeleteCategoryCompleted subscriber, the status and any error of the call are
        /// lost.
        /// </summary>
        private void OnDeleteCategoryOperationCompleted(object arg) {
            if ((this.DeleteCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The Results array passed on holds just the status, since DeleteCategory returns
                // no out values.
                this.DeleteCategoryCompleted(this, new DeleteCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListGroups", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListGroups(int pid, [System.Xml.Serialization.XmlArrayAttribute("mGroups")] [System.Xml.Serialization.XmlArrayItemAttribute("MantisGroup", IsNullable=false)] out MantisLib.MantisGroup[] mGroups) {
            // Only pid goes into the request. mGroups is an out parameter, so nothing of it is
            // placed in the argument array.
            object[] results = this.Invoke("ListGroups", new object[] {
                        pid});
            // The groups arrive at index 1 under the wire element mGroups, with one MantisGroup
            // element per item, as the XmlArray and XmlArrayItem attributes declare. Renaming the
            // C# parameter does not change these wire names.
            mGroups = ((MantisLib.MantisGroup[])(results[1]));
            // No return attribute is set, so the status element takes the default name, the method
            // name followed by Result, rather than nResult.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListGroups(int pid, System.AsyncCallback callback, object asyncState) {
            // Takes no out parameter. The groups are returned only by EndListGroups.
            return this.BeginInvoke("ListGroups", new object[] {
                        pid}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListGroups(System.IAsyncResult asyncResult, out MantisLib.MantisGroup[] mGroups) {
            // EndInvoke rethrows any fault, so the array is unpacked only after a successful
            // response.
            object[] results = this.EndInvoke(asyncResult);
            // Same index as the blocking call: position 1 follows the status because mGroups is
            // the first out parameter.
            mGroups = ((MantisLib.MantisGroup[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListGroupsAsync(int pid) {
            // Forwards with a null userState.
            this.ListGroupsAsync(pid, null);
        }
        
        /// <remarks/>
        public void ListGroupsAsync(int pid, object userState) {
            // The callback is created on the first event-based ListGroups call and then reused.
            if ((this.ListGroupsOperationCompleted == null)) {
                this.ListGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListGroupsOperationCompleted);
            }
            // Only pid is sent. The groups come back inside the completion event's Results array.
            this.InvokeAsync("ListGroups", new object[] {
                        pid}, this.ListGroupsOperationCompleted, userState);
        }
        
        private void OnListGroupsOperationCompleted(object arg) {
            // No subscriber means the fetched groups are discarded.
            if ((this.ListGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed arguments receive the same results array, with the status first and
                // the groups second.
                this.ListGroupsCompleted(this, new ListGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListPriorities", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListPriorities([System.Xml.Serialization.XmlArrayAttribute("mPriorities")] [System.Xml.Serialization.XmlArrayItemAttribute("MantisPriority", IsNullable=false)] out MantisLib.MantisPriority[] priorities) {
            // An empty argument array fits a SOAP method with no in parameters. Only the header
            // and the empty wrapper element are sent.
            object[] results = this.Invoke("ListPriorities", new object[0]);
            // On the wire the array element is mPriorities, even though the C# parameter is named
            // priorities.
            priorities = ((MantisLib.MantisPriority[])(results[1]));
            // The status element uses the default name derived from the method name, since no
            // return attribute is given.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListPriorities(System.AsyncCallback callback, object asyncState) {
            // The parameterless request is started, and the outcome stays in the IAsyncResult
            // until EndListPriorities.
            return this.BeginInvoke("ListPriorities", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListPriorities(System.IAsyncResult asyncResult, out MantisLib.MantisPriority[] priorities) {
            // Any fault raised during the call is thrown here.
            object[] results = this.EndInvoke(asyncResult);
            // The priorities are unpacked from index 1, matching the blocking form.
            priorities = ((MantisLib.MantisPriority[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListPrioritiesAsync() {
            // Forwards with a null userState.
            this.ListPrioritiesAsync(null);
        }
        
        /// <remarks/>
        public void ListPrioritiesAsync(object userState) {
            // The callback is created once per instance, on the first ListPrioritiesAsync call.
            if ((this.ListPrioritiesOperationCompleted == null)) {
                this.ListPrioritiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListPrioritiesOperationCompleted);
            }
            // The same empty argument array as the blocking call is sent.
            this.InvokeAsync("ListPriorities", new object[0], this.ListPrioritiesOperationCompleted, userState);
        }
        
        private void OnListPrioritiesOperationCompleted(object arg) {
            // Without a ListPrioritiesCompleted subscriber, the fetched list is dropped.
            if ((this.ListPrioritiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied unchanged into the typed
                // event arguments.
                this.ListPrioritiesCompleted(this, new ListPrioritiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListStatusValues", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListStatusValues([System.Xml.Serialization.XmlArrayAttribute("mStatus")] [System.Xml.Serialization.XmlArrayItemAttribute("MantisStatus", IsNullable=false)] out MantisLib.MantisStatus[] statusValues) {
            // No in parameters are sent. The status values are requested with only the header
            // attached.
            object[] results = this.Invoke("ListStatusValues", new object[0]);
            // The wire name of the array is mStatus, with one MantisStatus element per item.
            statusValues = ((MantisLib.MantisStatus[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListStatusValues(System.AsyncCallback callback, object asyncState) {
            // The result is collected by EndListStatusValues with the returned IAsyncResult.
            return this.BeginInvoke("ListStatusValues", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListStatusValues(System.IAsyncResult asyncResult, out MantisLib.MantisStatus[] statusValues) {
            // A service fault is rethrown here, before any index is read.
            object[] results = this.EndInvoke(asyncResult);
            // Index 1 holds the status array, as in the blocking call.
            statusValues = ((MantisLib.MantisStatus[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListStatusValuesAsync() {
            // Forwards with a null userState.
            this.ListStatusValuesAsync(null);
        }
        
        /// <remarks/>
        public void ListStatusValuesAsync(object userState) {
            // The callback is created once per instance and reused for later calls.
            if ((this.ListStatusValuesOperationCompleted == null)) {
                this.ListStatusValuesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListStatusValuesOperationCompleted);
            }
            // The call starts without blocking, and its result arrives through
            // ListStatusValuesCompleted.
            this.InvokeAsync("ListStatusValues", new object[0], this.ListStatusValuesOperationCompleted, userState);
        }
        
        private void OnListStatusValuesOperationCompleted(object arg) {
            // If nothing has subscribed, the result is discarded.
            if ((this.ListStatusValuesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListStatusValuesCompleted(this, new ListStatusValuesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListPlatforms", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListPlatforms([System.Xml.Serialization.XmlArrayAttribute("mPlatforms")] [System.Xml.Serialization.XmlArrayItemAttribute("MantisPlatform", IsNullable=false)] out MantisLib.MantisPlatform[] platforms) {
            // No arguments are sent, and the platforms come back as the second element of the
            // response array.
            object[] results = this.Invoke("ListPlatforms", new object[0]);
            // The array is read from the mPlatforms wire element, with one MantisPlatform element
            // per item.
            platforms = ((MantisLib.MantisPlatform[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListPlatforms(System.AsyncCallback callback, object asyncState) {
            // Collect the outcome with EndListPlatforms using the returned IAsyncResult.
            return this.BeginInvoke("ListPlatforms", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListPlatforms(System.IAsyncResult asyncResult, out MantisLib.MantisPlatform[] platforms) {
            // EndInvoke rethrows any fault from the call.
            object[] results = this.EndInvoke(asyncResult);
            platforms = ((MantisLib.MantisPlatform[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListPlatformsAsync() {
            // Forwards with a null userState.
            this.ListPlatformsAsync(null);
        }
        
        /// <remarks/>
        public void ListPlatformsAsync(object userState) {
            // The callback is created lazily and kept for the life of this instance.
            if ((this.ListPlatformsOperationCompleted == null)) {
                this.ListPlatformsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListPlatformsOperationCompleted);
            }
            this.InvokeAsync("ListPlatforms", new object[0], this.ListPlatformsOperationCompleted, userState);
        }
        
        private void OnListPlatformsOperationCompleted(object arg) {
            // With no subscriber, the platform list and any error are dropped.
            if ((this.ListPlatformsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListPlatformsCompleted(this, new ListPlatformsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListTypes", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListTypes([System.Xml.Serialization.XmlArrayAttribute("mTypes")] [System.Xml.Serialization.XmlArrayItemAttribute("MantisItemType", IsNullable=false)] out MantisLib.MantisItemType[] types) {
            // No arguments are sent, and the response's second element carries the item types.
            object[] results = this.Invoke("ListTypes", new object[0]);
            // The item types are read from the mTypes wire element, with one MantisItemType
            // element per item.
            types = ((MantisLib.MantisItemType[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListTypes(System.AsyncCallback callback, object asyncState) {
            // The result stays pending until EndListTypes is called with this IAsyncResult.
            return this.BeginInvoke("ListTypes", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListTypes(System.IAsyncResult asyncResult, out MantisLib.MantisItemType[] types) {
            // Any fault is rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            types = ((MantisLib.MantisItemType[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListTypesAsync() {
            // Forwards with a null userState.
            this.ListTypesAsync(null);
        }
        
        /// <remarks/>
        public void ListTypesAsync(object userState) {
            // The callback is created on first use and then reused.
            if ((this.ListTypesOperationCompleted == null)) {
                this.ListTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListTypesOperationCompleted);
            }
            this.InvokeAsync("ListTypes", new object[0], this.ListTypesOperationCompleted, userState);
        }
        
        private void OnListTypesOperationCompleted(object arg) {
            // If ListTypesCompleted has no handler, the result is dropped.
            if ((this.ListTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListTypesCompleted(this, new ListTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListItemRelationshipTypes", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListItemRelationshipTypes([System.Xml.Serialization.XmlArrayAttribute("mRelationshipTypes")] [System.Xml.Serialization.XmlArrayItemAttribute("MantisRelationshipType", IsNullable=false)] out MantisLib.MantisRelationshipType[] relationshipTypes) {
            // Sends no arguments and reads the relationship types from the mRelationshipTypes wire
            // element at index 1.
            object[] results = this.Invoke("ListItemRelationshipTypes", new object[0]);
            relationshipTypes = ((MantisLib.MantisRelationshipType[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListItemRelationshipTypes(System.AsyncCallback callback, object asyncState) {
            // The outcome is collected by EndListItemRelationshipTypes.
            return this.BeginInvoke("ListItemRelationshipTypes", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListItemRelationshipTypes(System.IAsyncResult asyncResult, out MantisLib.MantisRelationshipType[] relationshipTypes) {
            // A fault from the service is rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            // Index 1 holds the relationship types, following the status.
            relationshipTypes = ((MantisLib.MantisRelationshipType[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListItemRelationshipTypesAsync() {
            // Forwards with a null userState.
            this.ListItemRelationshipTypesAsync(null);
        }
        
        /// <remarks/>
        public void ListItemRelationshipTypesAsync(object userState) {
            // The callback is created once and reused across calls.
            if ((this.ListItemRelationshipTypesOperationCompleted == null)) {
                this.ListItemRelationshipTypesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListItemRelationshipTypesOperationCompleted);
            }
            this.InvokeAsync("ListItemRelationshipTypes", new object[0], this.ListItemRelationshipTypesOperationCompleted, userState);
        }
        
        private void OnListItemRelationshipTypesOperationCompleted(object arg) {
            // With no subscriber, the relationship types are discarded.
            if ((this.ListItemRelationshipTypesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListItemRelationshipTypesCompleted(this, new ListItemRelationshipTypesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/AddItemRelationship", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("nResult")]
        public int AddItemRelationship(int nItemID, MantisLib.MantisItemRelationship relationship) {
            // nItemID comes first and the relationship object second, matching the parameter order
            // of the method named AddItemRelationship. The relationship object is serialized whole
            // into the request.
            object[] results = this.Invoke("AddItemRelationship", new object[] {
                        nItemID,
                        relationship});
            // Only the status comes back, in the nResult element.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddItemRelationship(int nItemID, MantisLib.MantisItemRelationship relationship, System.AsyncCallback callback, object asyncState) {
            // Same argument order as the blocking call. The status is read by
            // EndAddItemRelationship.
            return this.BeginInvoke("AddItemRelationship", new object[] {
                        nItemID,
                        relationship}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndAddItemRelationship(System.IAsyncResult asyncResult) {
            // EndInvoke rethrows any fault, so a failed add surfaces here.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AddItemRelationshipAsync(int nItemID, MantisLib.MantisItemRelationship relationship) {
            // Forwards with a null userState.
            this.AddItemRelationshipAsync(nItemID, relationship, null);
        }
        
        /// <remarks/>
        public void AddItemRelationshipAsync(int nItemID, MantisLib.MantisItemRelationship relationship, object userState) {
            // The callback is created on the first AddItemRelationshipAsync call and shared by
            // later ones.
            if ((this.AddItemRelationshipOperationCompleted == null)) {
                this.AddItemRelationshipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddItemRelationshipOperationCompleted);
            }
            this.InvokeAsync("AddItemRelationship", new object[] {
                        nItemID,
                        relationship}, this.AddItemRelationshipOperationCompleted, userState);
        }
        
        private void OnAddItemRelationshipOperationCompleted(object arg) {
            // If nothing has subscribed, the outcome of the add is lost.
            if ((this.AddItemRelationshipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddItemRelationshipCompleted(this, new AddItemRelationshipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/DeleteItemRelationship", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("nResult")]
        public int DeleteItemRelationship(int nItemID, MantisLib.MantisItemRelationship relationship) {
            // Same request shape as AddItemRelationship. Only the SOAP method name, and therefore
            // the action, differs.
            object[] results = this.Invoke("DeleteItemRelationship", new object[] {
                        nItemID,
                        relationship});
            // The only value returned is the status, carried in the nResult element.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteItemRelationship(int nItemID, MantisLib.MantisItemRelationship relationship, System.AsyncCallback callback, object asyncState) {
            // Arguments keep the nItemID, relationship order of the blocking call.
            return this.BeginInvoke("DeleteItemRelationship", new object[] {
                        nItemID,
                        relationship}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndDeleteItemRelationship(System.IAsyncResult asyncResult) {
            // Any fault from the delete is rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteItemRelationshipAsync(int nItemID, MantisLib.MantisItemRelationship relationship) {
            // Forwards with a null userState.
            this.DeleteItemRelationshipAsync(nItemID, relationship, null);
        }
        
        /// <remarks/>
        public void DeleteItemRelationshipAsync(int nItemID, MantisLib.MantisItemRelationship relationship, object userState) {
            // The callback is created once per instance and reused.
            if ((this.DeleteItemRelationshipOperationCompleted == null)) {
                this.DeleteItemRelationshipOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteItemRelationshipOperationCompleted);
            }
            this.InvokeAsync("DeleteItemRelationship", new object[] {
                        nItemID,
                        relationship}, this.DeleteItemRelationshipOperationCompleted, userState);
        }
        
        private void OnDeleteItemRelationshipOperationCompleted(object arg) {
            // With no subscriber, the delete's status and any error are dropped.
            if ((this.DeleteItemRelationshipCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteItemRelationshipCompleted(this, new DeleteItemRelationshipCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListCustomFields", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListCustomFields(bool bShowInactive, [System.Xml.Serialization.XmlArrayAttribute("mCustomFields")] [System.Xml.Serialization.XmlArrayItemAttribute("MantisCustomField", IsNullable=false)] out MantisLib.MantisCustomField[] customFields) {
            // The single bool is sent as the bShowInactive element of the wrapped request.
            object[] results = this.Invoke("ListCustomFields", new object[] {
                        bShowInactive});
            // The custom fields are read from the mCustomFields wire element at index 1.
            customFields = ((MantisLib.MantisCustomField[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListCustomFields(bool bShowInactive, System.AsyncCallback callback, object asyncState) {
            // The flag is sent the same way as in the blocking call, and the fields are collected
            // by EndListCustomFields.
            return this.BeginInvoke("ListCustomFields", new object[] {
                        bShowInactive}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListCustomFields(System.IAsyncResult asyncResult, out MantisLib.MantisCustomField[] customFields) {
            // A fault is rethrown here, before the fields are unpacked.
            object[] results = this.EndInvoke(asyncResult);
            customFields = ((MantisLib.MantisCustomField[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListCustomFieldsAsync(bool bShowInactive) {
            // Forwards with a null userState.
            this.ListCustomFieldsAsync(bShowInactive, null);
        }
        
        /// <remarks/>
        public void ListCustomFieldsAsync(bool bShowInactive, object userState) {
            // The callback is created lazily and kept for later calls.
            if ((this.ListCustomFieldsOperationCompleted == null)) {
                this.ListCustomFieldsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListCustomFieldsOperationCompleted);
            }
            this.InvokeAsync("ListCustomFields", new object[] {
                        bShowInactive}, this.ListCustomFieldsOperationCompleted, userState);
        }
        
        private void OnListCustomFieldsOperationCompleted(object arg) {
            // Without a ListCustomFieldsCompleted subscriber, the field list is dropped.
            if ((this.ListCustomFieldsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListCustomFieldsCompleted(this, new ListCustomFieldsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/ListLastVaultChangesets", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListLastVaultChangesets(int nRepid, long nObjID, string strCommentText, [System.Xml.Serialization.XmlArrayAttribute("mHistoryItems")] [System.Xml.Serialization.XmlArrayItemAttribute("MantisVaultHistoryItem", IsNullable=false)] out MantisLib.MantisVaultHistoryItem[] hItems) {
            // Three values are sent in this order: nRepid as int, nObjID as a 64-bit long, and
            // strCommentText as a string. The order must match the parameter order of the method
            // named ListLastVaultChangesets.
            object[] results = this.Invoke("ListLastVaultChangesets", new object[] {
                        nRepid,
                        nObjID,
                        strCommentText});
            // The history items are read from the mHistoryItems wire element, with one
            // MantisVaultHistoryItem element per item.
            hItems = ((MantisLib.MantisVaultHistoryItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListLastVaultChangesets(int nRepid, long nObjID, string strCommentText, System.AsyncCallback callback, object asyncState) {
            // Same three arguments in the same order as the blocking call.
            return this.BeginInvoke("ListLastVaultChangesets", new object[] {
                        nRepid,
                        nObjID,
                        strCommentText}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListLastVaultChangesets(System.IAsyncResult asyncResult, out MantisLib.MantisVaultHistoryItem[] hItems) {
            // EndInvoke rethrows any fault before the history items are unpacked.
            object[] results = this.EndInvoke(asyncResult);
            hItems = ((MantisLib.MantisVaultHistoryItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListLastVaultChangesetsAsync(int nRepid, long nObjID, string strCommentText) {
            // Forwards with a null userState.
            this.ListLastVaultChangesetsAsync(nRepid, nObjID, strCommentText, null);
        }
        
        /// <remarks/>
        public void ListLastVaultChangesetsAsync(int nRepid, long nObjID, string strCommentText, object userState) {
            // The callback is created once per instance on first use.
            if ((this.ListLastVaultChangesetsOperationCompleted == null)) {
                this.ListLastVaultChangesetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListLastVaultChangesetsOperationCompleted);
            }
            this.InvokeAsync("ListLastVaultChangesets", new object[] {
                        nRepid,
                        nObjID,
                        strCommentText}, this.ListLastVaultChangesetsOperationCompleted, userState);
        }
        
        private void OnListLastVaultChangesetsOperationCompleted(object arg) {
            // With no subscriber, the fetched history items are discarded.
            if ((this.ListLastVaultChangesetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListLastVaultChangesetsCompleted(this, new ListLastVaultChangesetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/dragnet/AssociateVaultChangeset", RequestNamespace="http://www.dorlaren.com/schemas/dragnet", ResponseNamespace="http://www.dorlaren.com/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("nResult")]
        public int AssociateVaultChangeset(int nRepid, int nItemID, long nTxID, string strDesc) {
            // Four values are sent in parameter order: nRepid, nItemID, the 64-bit nTxID and
            // strDesc. Reordering them would send each value under the wrong element.
            object[] results = this.Invoke("AssociateVaultChangeset", new object[] {
                        nRepid,
                        nItemID,
                        nTxID,
                        strDesc});
            // The service returns only the status, in the nResult element.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAssociateVaultChangeset(int nRepid, int nItemID, long nTxID, string strDesc, System.AsyncCallback callback, object asyncState) {
            // Uses the same four-argument order as the blocking call, and the status is read by
            // EndAssociateVaultChangeset.
            return this.BeginInvoke("AssociateVaultChangeset", new object[] {
                        nRepid,
                        nItemID,
                        nTxID,
                        strDesc}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndAssociateVaultChangeset(System.IAsyncResult asyncResult) {
            // A fault from the service is rethrown here.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AssociateVaultChangesetAsync(int nRepid, int nItemID, long nTxID, string strDesc) {
            // Forwards with a null userState.
            this.AssociateVaultChangesetAsync(nRepid, nItemID, nTxID, strDesc, null);
        }
        
        /// <remarks/>
        public void AssociateVaultChangesetAsync(int nRepid, int nItemID, long nTxID, string strDesc, object userState) {
            // The callback is created once and reused for every later AssociateVaultChangesetAsync
            // call.
            if ((this.AssociateVaultChangesetOperationCompleted == null)) {
                this.AssociateVaultChangesetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAssociateVaultChangesetOperationCompleted);
            }
            this.InvokeAsync("AssociateVaultChangeset", new object[] {
                        nRepid,
                        nItemID,
                        nTxID,
                        strDesc}, this.AssociateVaultChangesetOperationCompleted, userState);
        }
        
        private void OnAssociateVaultChangesetOperationCompleted(object arg) {
            // If AssociateVaultChangesetCompleted has no handler, the status and any error of the
            // call are lost.
            if ((this.AssociateVaultChangesetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AssociateVaultChangesetCompleted(this, new AssociateVaultChangesetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
