/*
 * Sends administrative SOAP requests to a remote service for repositories, folder rights, users
 * and groups. Most operations come in three forms: a blocking call, a Begin/End pair, and an
 * event-based ...Async call. Every form hands the same operation name and the same positional
 * argument array to the SoapHttpClientProtocol base class. The base class sends the VaultAuthValue
 * member as a SOAP header and returns an object array holding the int return value at index 0,
 * followed by any ref or out values. The event-based path creates one completion delegate per
 * operation and keeps it in a field; when the call finishes, the matching On...Completed method
 * turns the untyped completion args into typed ones and raises that operation's Completed event.
 */
namespace VaultClientNetLib.AdminService {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;

    public partial class VaultAdminService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void EditRepositoryAsync(int nRepID, string strRepNameChange, bool bChangeFolderSecurity, object userState) {
            // The completion delegate is created on the first event-based EditRepository call and
            // then kept in its field. Every later call reuses that same instance instead of
            // allocating a new one.
            if ((this.EditRepositoryOperationCompleted == null)) {
                this.EditRepositoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditRepositoryOperationCompleted);
            }
            // The base class matches these values by position to the parameters of the operation
            // named "EditRepository", so their order here must follow that declaration. The
            // userState value comes back unchanged in the completion args, and the base class's
            // CancelAsync accepts it to cancel this call.
            this.InvokeAsync("EditRepository", new object[] {
                        nRepID,
                        strRepNameChange,
                        bChangeFolderSecurity}, this.EditRepositoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the base class finishes an EditRepository call started by EditRepositoryAsync.
        /// It is posted through the synchronization context captured when the call began, so in a
        /// UI application the handlers run on the thread that started the call.
        /// </summary>
        private void OnEditRepositoryOperationCompleted(object arg) {
            // If nothing has subscribed, the outcome is dropped, including any exception carried
            // in the completion args' Error property.
            if ((this.EditRepositoryCompleted != null)) {
                // Calls started through InvokeAsync report completion with
                // InvokeCompletedEventArgs, so this cast matches what the base class hands to the
                // callback.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw Results array keeps the same layout as the blocking call, with the int
                // return value first; Error, Cancelled and UserState are passed through as they
                // are.
                this.EditRepositoryCompleted(this, new EditRepositoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/DeleteRepository", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteRepository(int nRepID) {
            // Invoke blocks until the response arrives. Because of the SoapHeader attribute, the
            // current value of the VaultAuthValue member goes out as a header. A SOAP fault from
            // the service is raised as a SoapException here rather than being turned into a return
            // value.
            object[] results = this.Invoke("DeleteRepository", new object[] {
                        nRepID});
            // Index 0 always holds the method's return value, boxed; the cast unboxes it to int.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginDeleteRepository(int nRepID, System.AsyncCallback callback, object asyncState) {
            // The base class reads the SOAP action, namespaces and header settings from the method
            // whose name matches this string. If DeleteRepository were renamed without also
            // changing the strings used by its Begin and Async forms, those forms would no longer
            // find their settings.
            return this.BeginInvoke("DeleteRepository", new object[] {
                        nRepID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndDeleteRepository(System.IAsyncResult asyncResult) {
            // EndInvoke waits for the request started by BeginDeleteRepository if it is still
            // running, and rethrows any failure from it. It therefore needs the exact IAsyncResult
            // that the Begin call returned.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void DeleteRepositoryAsync(int nRepID) {
            // A null userState means the completion args carry nothing to tell this call apart
            // from other DeleteRepository calls started the same way.
            this.DeleteRepositoryAsync(nRepID, null);
        }
        
        /// <remarks/>
        public void DeleteRepositoryAsync(int nRepID, object userState) {
            // Same one-time creation of the delegate as for EditRepository, this time cached in
            // DeleteRepositoryOperationCompleted.
            if ((this.DeleteRepositoryOperationCompleted == null)) {
                this.DeleteRepositoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteRepositoryOperationCompleted);
            }
            // Unlike Invoke, InvokeAsync returns at once. The int result reaches the caller only
            // through the DeleteRepositoryCompleted event.
            this.InvokeAsync("DeleteRepository", new object[] {
                        nRepID}, this.DeleteRepositoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Connects the untyped completion callback to the typed DeleteRepositoryCompleted event;
        /// the pattern is the same as for EditRepository.
        /// </summary>
        private void OnDeleteRepositoryOperationCompleted(object arg) {
            if ((this.DeleteRepositoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteRepositoryCompleted(this, new DeleteRepositoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AddRights", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddRights(VaultLib.VaultFolderRightsItem[] vRights) {
            // The whole vRights array is serialized as a single wrapped request parameter. The
            // proxy does not check it for null or for being empty before sending, so whatever the
            // caller passes is what the service sees.
            object[] results = this.Invoke("AddRights", new object[] {
                        vRights});
            // The service's int is returned as it is; the proxy attaches no meaning to it.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddRights(VaultLib.VaultFolderRightsItem[] vRights, System.AsyncCallback callback, object asyncState) {
            // Begin only starts the request and returns the IAsyncResult. The callback, if one is
            // given, runs on whichever thread completes the request, with no marshalling to the
            // caller's synchronization context, unlike the AddRightsAsync path.
            return this.BeginInvoke("AddRights", new object[] {
                        vRights}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndAddRights(System.IAsyncResult asyncResult) {
            // Pairs with BeginAddRights. Calling it before the request ends blocks the current
            // thread until the response arrives.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AddRightsAsync(VaultLib.VaultFolderRightsItem[] vRights) {
            // Forwards to the overload below with a null userState.
            this.AddRightsAsync(vRights, null);
        }
        
        /// <remarks/>
        public void AddRightsAsync(VaultLib.VaultFolderRightsItem[] vRights, object userState) {
            // The delegate is created once and reused for every later AddRightsAsync call on this
            // proxy instance.
            if ((this.AddRightsOperationCompleted == null)) {
                this.AddRightsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddRightsOperationCompleted);
            }
            // The argument array has the same single-item shape as in AddRights, so the request on
            // the wire is the same as the blocking call's.
            this.InvokeAsync("AddRights", new object[] {
                        vRights}, this.AddRightsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddRightsCompleted with the int result, or with the error or cancellation
        /// reported by the base class.
        /// </summary>
        private void OnAddRightsOperationCompleted(object arg) {
            if ((this.AddRightsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddRightsCompleted(this, new AddRightsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/CopyRights", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CopyRights(int nUserIDToCopyFrom, int nUserIDToCopyTo) {
            object[] results = this.Invoke("CopyRights", new object[] {
                        nUserIDToCopyFrom,
                        nUserIDToCopyTo});
            // Only the int comes back; the call returns no rights items.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCopyRights(int nUserIDToCopyFrom, int nUserIDToCopyTo, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopyRights", new object[] {
                        nUserIDToCopyFrom,
                        nUserIDToCopyTo}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndCopyRights(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult returned by BeginCopyRights; the int is unboxed from
            // index 0 as in the blocking call.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void CopyRightsAsync(int nUserIDToCopyFrom, int nUserIDToCopyTo) {
            // Forwards to the overload below with a null userState.
            this.CopyRightsAsync(nUserIDToCopyFrom, nUserIDToCopyTo, null);
        }
        
        /// <remarks/>
        public void CopyRightsAsync(int nUserIDToCopyFrom, int nUserIDToCopyTo, object userState) {
            if ((this.CopyRightsOperationCompleted == null)) {
                this.CopyRightsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyRightsOperationCompleted);
            }
            this.InvokeAsync("CopyRights", new object[] {
                        nUserIDToCopyFrom,
                        nUserIDToCopyTo}, this.CopyRightsOperationCompleted, userState);
        }
        
        private void OnCopyRightsOperationCompleted(object arg) {
            if ((this.CopyRightsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CopyRightsCompleted(this, new CopyRightsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/RemoveRights", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int RemoveRights(VaultLib.VaultFolderRightsItem[] vRights) {
            // RemoveRights takes the same item type and array shape as AddRights. The proxy sends
            // the array without looking at its contents.
            object[] results = this.Invoke("RemoveRights", new object[] {
                        vRights});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginRemoveRights(VaultLib.VaultFolderRightsItem[] vRights, System.AsyncCallback callback, object asyncState) {
            // Starts the RemoveRights request; the outcome is available only from EndRemoveRights.
            return this.BeginInvoke("RemoveRights", new object[] {
                        vRights}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndRemoveRights(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the request started by BeginRemoveRights.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void RemoveRightsAsync(VaultLib.VaultFolderRightsItem[] vRights) {
            // Forwards to the overload below with a null userState.
            this.RemoveRightsAsync(vRights, null);
        }
        
        /// <remarks/>
        public void RemoveRightsAsync(VaultLib.VaultFolderRightsItem[] vRights, object userState) {
            // The delegate is created once and reused for every later RemoveRightsAsync call.
            if ((this.RemoveRightsOperationCompleted == null)) {
                this.RemoveRightsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveRightsOperationCompleted);
            }
            this.InvokeAsync("RemoveRights", new object[] {
                        vRights}, this.RemoveRightsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises RemoveRightsCompleted with the result, error or cancellation of the call; without
        /// subscribers the outcome is dropped.
        /// </summary>
        private void OnRemoveRightsOperationCompleted(object arg) {
            if ((this.RemoveRightsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RemoveRightsCompleted(this, new RemoveRightsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListRightsByFolder", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListRightsByFolder(int nRepID, string strPath, ref VaultLib.VaultFolderRightsItem[] vRights) {
            // vRights is sent as the third request parameter even though it also receives the
            // output, so whatever array the caller passes in travels to the service with the
            // request.
            object[] results = this.Invoke("ListRightsByFolder", new object[] {
                        nRepID,
                        strPath,
                        vRights});
            // results[1] is the first ref value in the response. The caller's variable is replaced
            // with a new array rather than filled in, so other references to the array that was
            // passed in do not see the listed rights.
            vRights = ((VaultLib.VaultFolderRightsItem[])(results[1]));
            // The int sits at index 0 and the rights array at index 1; reading the wrong index
            // would fail the cast.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListRightsByFolder(int nRepID, string strPath, VaultLib.VaultFolderRightsItem[] vRights, System.AsyncCallback callback, object asyncState) {
            // The Begin form takes vRights by value because it cannot hand anything back. The
            // listed items come back only through EndListRightsByFolder's out parameter.
            return this.BeginInvoke("ListRightsByFolder", new object[] {
                        nRepID,
                        strPath,
                        vRights}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListRightsByFolder(System.IAsyncResult asyncResult, out VaultLib.VaultFolderRightsItem[] vRights) {
            // The single results array holds both values: the int at index 0 and the rights array
            // at index 1.
            object[] results = this.EndInvoke(asyncResult);
            vRights = ((VaultLib.VaultFolderRightsItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListRightsByFolderAsync(int nRepID, string strPath, VaultLib.VaultFolderRightsItem[] vRights) {
            // Forwards to the overload below with a null userState; vRights is still sent as a
            // request parameter.
            this.ListRightsByFolderAsync(nRepID, strPath, vRights, null);
        }
        
        /// <remarks/>
        public void ListRightsByFolderAsync(int nRepID, string strPath, VaultLib.VaultFolderRightsItem[] vRights, object userState) {
            if ((this.ListRightsByFolderOperationCompleted == null)) {
                this.ListRightsByFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListRightsByFolderOperationCompleted);
            }
            // The three values go in the same positions as in ListRightsByFolder, so the request
            // matches the blocking call's.
            this.InvokeAsync("ListRightsByFolder", new object[] {
                        nRepID,
                        strPath,
                        vRights}, this.ListRightsByFolderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Both the int at index 0 and the rights array at index 1 reach
        /// ListRightsByFolderCompleted inside the Results array it is given.
        /// </summary>
        private void OnListRightsByFolderOperationCompleted(object arg) {
            if ((this.ListRightsByFolderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListRightsByFolderCompleted(this, new ListRightsByFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListRightsByUser", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListRightsByUser(int nUserIDToList, ref VaultLib.VaultFolderRightsItem[] vRights) {
            // vRights goes out as the second request parameter, after the user ID, and is also
            // where the response array lands.
            object[] results = this.Invoke("ListRightsByUser", new object[] {
                        nUserIDToList,
                        vRights});
            // Replaces the caller's array variable with the array from the response, as
            // ListRightsByFolder does.
            vRights = ((VaultLib.VaultFolderRightsItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListRightsByUser(int nUserIDToList, VaultLib.VaultFolderRightsItem[] vRights, System.AsyncCallback callback, object asyncState) {
            // Begin sends the array by value; the service's array is read only in
            // EndListRightsByUser.
            return this.BeginInvoke("ListRightsByUser", new object[] {
                        nUserIDToList,
                        vRights}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListRightsByUser(System.IAsyncResult asyncResult, out VaultLib.VaultFolderRightsItem[] vRights) {
            // Fills the out parameter from index 1 and returns the int from index 0 of the same
            // response.
            object[] results = this.EndInvoke(asyncResult);
            vRights = ((VaultLib.VaultFolderRightsItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListRightsByUserAsync(int nUserIDToList, VaultLib.VaultFolderRightsItem[] vRights) {
            // Forwards to the overload below with a null userState.
            this.ListRightsByUserAsync(nUserIDToList, vRights, null);
        }
        
        /// <remarks/>
        public void ListRightsByUserAsync(int nUserIDToList, VaultLib.VaultFolderRightsItem[] vRights, object userState) {
            if ((this.ListRightsByUserOperationCompleted == null)) {
                this.ListRightsByUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListRightsByUserOperationCompleted);
            }
            // Two positional values, user ID then array, in the same order as the blocking call.
            this.InvokeAsync("ListRightsByUser", new object[] {
                        nUserIDToList,
                        vRights}, this.ListRightsByUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ListRightsByUserCompleted with the full results array, which holds the return
        /// value and the listed rights.
        /// </summary>
        private void OnListRightsByUserOperationCompleted(object arg) {
            if ((this.ListRightsByUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListRightsByUserCompleted(this, new ListRightsByUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListRightsByGroup", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListRightsByGroup(int nGroupID, ref VaultLib.VaultFolderRightsItem[] vRights) {
            // Same shape as ListRightsByUser, but the first parameter is sent as nGroupID.
            object[] results = this.Invoke("ListRightsByGroup", new object[] {
                        nGroupID,
                        vRights});
            // The caller's array variable is replaced by the one in the response, not merged into
            // it.
            vRights = ((VaultLib.VaultFolderRightsItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListRightsByGroup(int nGroupID, VaultLib.VaultFolderRightsItem[] vRights, System.AsyncCallback callback, object asyncState) {
            // Begin takes the array by value; the listed rights come back only through
            // EndListRightsByGroup's out parameter.
            return this.BeginInvoke("ListRightsByGroup", new object[] {
                        nGroupID,
                        vRights}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListRightsByGroup(System.IAsyncResult asyncResult, out VaultLib.VaultFolderRightsItem[] vRights) {
            // Index 0 is the int and index 1 is the rights array, in the same order as the
            // blocking call.
            object[] results = this.EndInvoke(asyncResult);
            vRights = ((VaultLib.VaultFolderRightsItem[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListRightsByGroupAsync(int nGroupID, VaultLib.VaultFolderRightsItem[] vRights) {
            // Forwards to the overload below with a null userState.
            this.ListRightsByGroupAsync(nGroupID, vRights, null);
        }
        
        /// <remarks/>
        public void ListRightsByGroupAsync(int nGroupID, VaultLib.VaultFolderRightsItem[] vRights, object userState) {
            if ((this.ListRightsByGroupOperationCompleted == null)) {
                this.ListRightsByGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListRightsByGroupOperationCompleted);
            }
            // Sends nGroupID and vRights in their declared positions.
            this.InvokeAsync("ListRightsByGroup", new object[] {
                        nGroupID,
                        vRights}, this.ListRightsByGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the raw completion args into ListRightsByGroupCompletedEventArgs, but only when
        /// the event has subscribers.
        /// </summary>
        private void OnListRightsByGroupOperationCompleted(object arg) {
            if ((this.ListRightsByGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListRightsByGroupCompleted(this, new ListRightsByGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AddUser", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddUser(ref VaultLib.VaultUser vUser) {
            // vUser is sent as the request, and the user object from the response then takes its
            // place.
            object[] results = this.Invoke("AddUser", new object[] {
                        vUser});
            // After this assignment the caller's variable points to the instance built from the
            // response, not the one it passed in, so fields the service sets are visible to the
            // caller.
            vUser = ((VaultLib.VaultUser)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddUser(VaultLib.VaultUser vUser, System.AsyncCallback callback, object asyncState) {
            // Sends vUser by value; the returned user is available only through EndAddUser.
            return this.BeginInvoke("AddUser", new object[] {
                        vUser}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndAddUser(System.IAsyncResult asyncResult, out VaultLib.VaultUser vUser) {
            // The out vUser and the int both come from this single results array, at indexes 1 and
            // 0.
            object[] results = this.EndInvoke(asyncResult);
            vUser = ((VaultLib.VaultUser)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AddUserAsync(VaultLib.VaultUser vUser) {
            // Forwards to the overload below with a null userState.
            this.AddUserAsync(vUser, null);
        }
        
        /// <remarks/>
        public void AddUserAsync(VaultLib.VaultUser vUser, object userState) {
            if ((this.AddUserOperationCompleted == null)) {
                this.AddUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddUserOperationCompleted);
            }
            // Starts the request with the caller's user object as the only parameter.
            this.InvokeAsync("AddUser", new object[] {
                        vUser}, this.AddUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddUserCompleted; the returned user travels inside the results array passed to
        /// it.
        /// </summary>
        private void OnAddUserOperationCompleted(object arg) {
            if ((this.AddUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddUserCompleted(this, new AddUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/EditUser", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EditUser(VaultLib.VaultUser vUser) {
            // Unlike AddUser, EditUser takes vUser by value and reads back only the int, so any
            // changes the service makes to the user are not copied into the caller's object.
            object[] results = this.Invoke("EditUser", new object[] {
                        vUser});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEditUser(VaultLib.VaultUser vUser, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EditUser", new object[] {
                        vUser}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndEditUser(System.IAsyncResult asyncResult) {
            // Returns the int from index 0; there are no out values to read.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void EditUserAsync(VaultLib.VaultUser vUser) {
            // Forwards to the overload below with a null userState.
            this.EditUserAsync(vUser, null);
        }
        
        /// <remarks/>
        public void EditUserAsync(VaultLib.VaultUser vUser, object userState) {
            if ((this.EditUserOperationCompleted == null)) {
                this.EditUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditUserOperationCompleted);
            }
            // Sends the user object as the single request parameter.
            this.InvokeAsync("EditUser", new object[] {
                        vUser}, this.EditUserOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises EditUserCompleted only when it has subscribers.
        /// </summary>
        private void OnEditUserOperationCompleted(object arg) {
            if ((this.EditUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EditUserCompleted(this, new EditUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListUsers", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListUsers(ref VaultLib.VaultUser[] vUsers) {
            // The vUsers argument is sent with the request even though the call is a listing; the
            // response array then replaces it.
            object[] results = this.Invoke("ListUsers", new object[] {
                        vUsers});
            // The caller's variable now refers to the array from the response.
            vUsers = ((VaultLib.VaultUser[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginListUsers(VaultLib.VaultUser[] vUsers, System.AsyncCallback callback, object asyncState) {
            // The Begin form sends vUsers by value; the list comes back through EndListUsers.
            return this.BeginInvoke("ListUsers", new object[] {
                        vUsers}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndListUsers(System.IAsyncResult asyncResult, out VaultLib.VaultUser[] vUsers) {
            // Reads the int from index 0 and the user array from index 1 of the same results.
            object[] results = this.EndInvoke(asyncResult);
            vUsers = ((VaultLib.VaultUser[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void ListUsersAsync(VaultLib.VaultUser[] vUsers) {
            // Forwards to the overload below with a null userState.
            this.ListUsersAsync(vUsers, null);
        }
        
        /// <remarks/>
        public void ListUsersAsync(VaultLib.VaultUser[] vUsers, object userState) {
            if ((this.ListUsersOperationCompleted == null)) {
                this.ListUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListUsersOperationCompleted);
            }
            // Sends vUsers as the only request parameter, as the blocking call does.
            this.InvokeAsync("ListUsers", new object[] {
                        vUsers}, this.ListUsersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ListUsersCompleted with the raw results, which hold the user array at index 1.
        /// </summary>
        private void OnListUsersOperationCompleted(object arg) {
            if ((this.ListUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListUsersCompleted(this, new ListUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AddGroup", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddGroup(int repid, string strName, string strDescription, VaultLib.VaultUser[] vGroupMembers, VaultLib.VaultGroupShare[] groupShares) {
            // The five values are sent by position as repid, strName, strDescription,
            // vGroupMembers and groupShares. Both arrays are sent in full, and nothing but the int
            // is read back.
            object[] results = this.Invoke("AddGroup", new object[] {
                        repid,
                        strName,
                        strDescription,
                        vGroupMembers,
                        groupShares});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddGroup(int repid, string strName, string strDescription, VaultLib.VaultUser[] vGroupMembers, VaultLib.VaultGroupShare[] groupShares, System.AsyncCallback callback, object asyncState) {
            // Same five positional values as AddGroup; a change to their order in any one form has
            // to be made in all of them.
            return this.BeginInvoke("AddGroup", new object[] {
                        repid,
                        strName,
                        strDescription,
                        vGroupMembers,
                        groupShares}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndAddGroup(System.IAsyncResult asyncResult) {
            // Only the int at index 0 is read from the response.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AddGroupAsync(int repid, string strName, string strDescription, VaultLib.VaultUser[] vGroupMembers, VaultLib.VaultGroupShare[] groupShares) {
            // Forwards to the overload below with a null userState.
            this.AddGroupAsync(repid, strName, strDescription, vGroupMembers, groupShares, null);
        }
        
        /// <remarks/>
        public void AddGroupAsync(int repid, string strName, string strDescription, VaultLib.VaultUser[] vGroupMembers, VaultLib.VaultGroupShare[] groupShares, object userState) {
            if ((this.AddGroupOperationCompleted == null)) {
                this.AddGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddGroupOperationCompleted);
            }
            // Starts the request with the same five parameters in the same order as the blocking
            // call.
            this.InvokeAsync("AddGroup", new object[] {
                        repid,
                        strName,
                        strDescription,
                        vGroupMembers,
                        groupShares}, this.AddGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddGroupCompleted with the int result, or with the error or cancellation.
        /// </summary>
        private void OnAddGroupOperationCompleted(object arg) {
            if ((this.AddGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddGroupCompleted(this, new AddGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/EditGroup", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EditGroup(VaultLib.VaultGroupDetails vGroup) {
            // The whole group details object is sent as a single parameter; only the int comes
            // back.
            object[] results = this.Invoke("EditGroup", new object[] {
                        vGroup});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEditGroup(VaultLib.VaultGroupDetails vGroup, System.AsyncCallback callback, object asyncState) {
            // Begin form of EditGroup; the result is available only from EndEditGroup.
            return this.BeginInvoke("EditGroup", new object[] {
                        vGroup}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndEditGroup(System.IAsyncResult asyncResult) {
            // Rethrows any failure of the request started by BeginEditGroup.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void EditGroupAsync(VaultLib.VaultGroupDetails vGroup) {
            // Forwards to the overload below with a null userState.
            this.EditGroupAsync(vGroup, null);
        }
        
        /// <remarks/>
        public void EditGroupAsync(VaultLib.VaultGroupDetails vGroup, object userState) {
            if ((this.EditGroupOperationCompleted == null)) {
                this.EditGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEditGroupOperationCompleted);
            }
            // Sends vGroup as the single request parameter.
            this.InvokeAsync("EditGroup", new object[] {
                        vGroup}, this.EditGroupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Converts the completion args into EditGroupCompletedEventArgs, but only for subscribers.
        /// </summary>
        private void OnEditGroupOperationCompleted(object arg) {
            if ((this.EditGroupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EditGroupCompleted(this, new EditGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/DeleteGroup", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteGroup(int nGroupID) {
            // Sends only the group ID and blocks until the int result arrives.
            object[] results = this.Invoke("DeleteGroup", new object[] {
                        nGroupID});
            return ((int)(results[0]));
        }

        /// <remarks/>
        public System.IAsyncResult BeginDeleteGroup(int nGroupID, System.AsyncCallback callback, object asyncState) {
            // Starts the DeleteGroup request without blocking.
            return this.BeginInvoke("DeleteGroup", new object[] {
                        nGroupID}, callback, asyncState);
        }

        /// <remarks/>
        public int EndDeleteGroup(System.IAsyncResult asyncResult) {
            // Waits for the request started by BeginDeleteGroup and unboxes its int.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <remarks/>
        public void DeleteGroupAsync(int nGroupID) {
            // Forwards to the overload that takes a userState, passing null.
            this.DeleteGroupAsync(nGroupID, null);
        }
    }
}
