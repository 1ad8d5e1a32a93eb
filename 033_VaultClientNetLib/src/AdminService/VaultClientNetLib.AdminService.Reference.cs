/*
 * Client proxy for a set of SOAP administration operations on a Vault server, covering checkouts,
 * serial numbers, repository access, plugin notifications and external sources. Each operation has
 * four entry points: a blocking call, a Begin/End pair built on IAsyncResult, and Async overloads
 * that report completion through an event. All four forms pass the operation name as a string to
 * the SoapHttpClientProtocol base class, which uses the blocking method's attributes to build the
 * request. Responses come back as an object array. Slot 0 holds the operation's int result, and
 * later slots hold ref or out values in declaration order. The Async forms share one lazily
 * created callback field per operation on this instance, and a completion reaches subscribers only
 * if the matching event has a handler.
 */
namespace VaultClientNetLib.AdminService {
    public partial class VaultAdminService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// The header attribute makes the base class read the member named VaultAuthValue on this
        /// instance and send it as a SOAP header with the request. Set it before calling, or the
        /// request goes out without that value. Wrapped literal style puts the arguments inside one
        /// element named after the operation, in the given request namespace, as plain XML with no
        /// SOAP encoding type annotations.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/UndoCheckOut", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UndoCheckOut(int nRepID, ref VaultLib.VaultRequestUndoCheckOut[] requests) {
            // Invoke blocks until the response arrives and throws on a SOAP fault or transport
            // error. The array entries must keep the parameter order of this method, because the
            // serializer maps them by position.
            object[] results = this.Invoke("UndoCheckOut", new object[] {
                        nRepID,
                        requests});
            // Because requests is passed by ref, the caller's reference is replaced by the array
            // the server sends back. For example, if the response holds 3 and a two-element array,
            // this method returns 3 and requests now points to that new two-element array, not to
            // the one passed in.
            requests = ((VaultLib.VaultRequestUndoCheckOut[])(results[1]));
            // Unboxes the first slot, so the result must be a boxed int. A different type there
            // would raise an InvalidCastException.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// In this form requests is only sent. The server's updated array comes back through
        /// EndUndoCheckOut, so callers who need it must call the End method.
        /// </summary>
        public System.IAsyncResult BeginUndoCheckOut(int nRepID, VaultLib.VaultRequestUndoCheckOut[] requests, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UndoCheckOut", new object[] {
                        nRepID,
                        requests}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass the IAsyncResult returned by BeginUndoCheckOut. EndInvoke waits if the call is
        /// still running and rethrows any failure from it, so exceptions appear here rather than in
        /// Begin.
        /// </summary>
        public int EndUndoCheckOut(System.IAsyncResult asyncResult, out VaultLib.VaultRequestUndoCheckOut[] requests) {
            object[] results = this.EndInvoke(asyncResult);
            requests = ((VaultLib.VaultRequestUndoCheckOut[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState. The completion event then carries null, so callers can't tell
        /// overlapping UndoCheckOut calls apart.
        /// </summary>
        public void UndoCheckOutAsync(int nRepID, VaultLib.VaultRequestUndoCheckOut[] requests) {
            this.UndoCheckOutAsync(nRepID, requests, null);
        }
        
        public void UndoCheckOutAsync(int nRepID, VaultLib.VaultRequestUndoCheckOut[] requests, object userState) {
            // The callback delegate is created on first use and then reused by every later
            // UndoCheckOutAsync call on this instance.
            if ((this.UndoCheckOutOperationCompleted == null)) {
                this.UndoCheckOutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUndoCheckOutOperationCompleted);
            }
            // InvokeAsync returns at once. When the call finishes, the base class posts the
            // outcome through the synchronization context captured when the call started, so the
            // handler below runs on that context, for example the UI thread.
            this.InvokeAsync("UndoCheckOut", new object[] {
                        nRepID,
                        requests}, this.UndoCheckOutOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the posted completion. With no subscriber on undoCheckOutCompleted, the result
        /// and any error are dropped without notice.
        /// </summary>
        private void OnUndoCheckOutOperationCompleted(object arg) {
            if ((this.undoCheckOutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw result array, the error, the cancel flag and the caller's
                // userState on to the event arguments unchanged. The updated requests array stays
                // inside that result array.
                this.undoCheckOutCompleted(this, new UndoCheckOutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The base64Binary data type makes the serializer send and read bufBob as Base64 text
        /// inside its XML element rather than as a sequence of child elements.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetConnectString", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetConnectString(string strKey, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] bufBob) {
            // strKey and bufBob go out in this order, and the server can return a different byte
            // array in the second result slot.
            object[] results = this.Invoke("GetConnectString", new object[] {
                        strKey,
                        bufBob});
            // The caller's buffer reference is replaced by the returned bytes. The array that was
            // passed in is not filled in place.
            bufBob = ((byte[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// This parameter has no base64Binary attribute of its own. The base class looks up the
        /// metadata of the blocking GetConnectString by the name string, so the encoding stays the
        /// same, and renaming that method without changing the string breaks this call.
        /// </summary>
        public System.IAsyncResult BeginGetConnectString(string strKey, byte[] bufBob, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetConnectString", new object[] {
                        strKey,
                        bufBob}, callback, asyncState);
        }
        
        /// <summary>
        /// Like the blocking form, this writes the server's byte array to bufBob. The caller
        /// receives it only after the asynchronous call completes.
        /// </summary>
        public int EndGetConnectString(System.IAsyncResult asyncResult, out byte[] bufBob) {
            object[] results = this.EndInvoke(asyncResult);
            bufBob = ((byte[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void GetConnectStringAsync(string strKey, byte[] bufBob) {
            this.GetConnectStringAsync(strKey, bufBob, null);
        }
        
        /// <summary>
        /// Follows the same lazy delegate setup as the other Async methods. The userState passed
        /// here is returned unchanged in GetConnectStringCompletedEventArgs.
        /// </summary>
        public void GetConnectStringAsync(string strKey, byte[] bufBob, object userState) {
            if ((this.GetConnectStringOperationCompleted == null)) {
                this.GetConnectStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetConnectStringOperationCompleted);
            }
            this.InvokeAsync("GetConnectString", new object[] {
                        strKey,
                        bufBob}, this.GetConnectStringOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs only when a handler is attached to getConnectStringCompleted. Otherwise the
        /// returned bytes and any error are discarded.
        /// </summary>
        private void OnGetConnectStringOperationCompleted(object arg) {
            if ((this.getConnectStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getConnectStringCompleted(this, new GetConnectStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// AddSerialNum has no ref or out parameters, so the response array carries only the int
        /// result in slot 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AddSerialNum", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddSerialNum(string SN) {
            // SN is sent as given. This method does no checks for null or empty strings, and the
            // server decides how to handle them.
            object[] results = this.Invoke("AddSerialNum", new object[] {
                        SN});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The same single argument is sent as in the blocking form. The result is read later by
        /// EndAddSerialNum.
        /// </summary>
        public System.IAsyncResult BeginAddSerialNum(string SN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddSerialNum", new object[] {
                        SN}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns only the int result, and rethrows here any fault raised while the call ran.
        /// </summary>
        public int EndAddSerialNum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void AddSerialNumAsync(string SN) {
            this.AddSerialNumAsync(SN, null);
        }
        
        /// <summary>
        /// Creates the completion delegate on first use, then starts the call without blocking.
        /// </summary>
        public void AddSerialNumAsync(string SN, object userState) {
            if ((this.AddSerialNumOperationCompleted == null)) {
                this.AddSerialNumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddSerialNumOperationCompleted);
            }
            this.InvokeAsync("AddSerialNum", new object[] {
                        SN}, this.AddSerialNumOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion in AddSerialNumCompletedEventArgs only when a subscriber exists.
        /// </summary>
        private void OnAddSerialNumOperationCompleted(object arg) {
            if ((this.addSerialNumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addSerialNumCompleted(this, new AddSerialNumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// DeleteSerialNum has the same shape as AddSerialNum, a single string argument and an int
        /// result, but uses its own SOAP action and operation name.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/DeleteSerialNum", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteSerialNum(string SN) {
            // The operation name string must match this method's name so the base class finds the
            // attributes above.
            object[] results = this.Invoke("DeleteSerialNum", new object[] {
                        SN});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginDeleteSerialNum(string SN, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteSerialNum", new object[] {
                        SN}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginDeleteSerialNum. Passing one from a different
        /// operation does not map onto this method's response.
        /// </summary>
        public int EndDeleteSerialNum(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void DeleteSerialNumAsync(string SN) {
            this.DeleteSerialNumAsync(SN, null);
        }
        
        /// <summary>
        /// Shares the lazy delegate pattern. Concurrent calls all use the same
        /// DeleteSerialNumOperationCompleted delegate.
        /// </summary>
        public void DeleteSerialNumAsync(string SN, object userState) {
            if ((this.DeleteSerialNumOperationCompleted == null)) {
                this.DeleteSerialNumOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteSerialNumOperationCompleted);
            }
            this.InvokeAsync("DeleteSerialNum", new object[] {
                        SN}, this.DeleteSerialNumOperationCompleted, userState);
        }
        
        /// <summary>
        /// Without a handler on deleteSerialNumCompleted, a failed delete produces no visible
        /// error.
        /// </summary>
        private void OnDeleteSerialNumOperationCompleted(object arg) {
            if ((this.deleteSerialNumCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteSerialNumCompleted(this, new DeleteSerialNumCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// vUsers is an out parameter, so it is not part of the request. Only nRepID and
        /// bActiveUsersOnly go to the server, and the user list arrives in the second result slot.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetRepositoryUserAccessList", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetRepositoryUserAccessList(int nRepID, bool bActiveUsersOnly, out VaultLib.VaultUser[] vUsers) {
            // The request array has two entries because the out parameter is left out. Adding it
            // here would shift the serializer's positional mapping.
            object[] results = this.Invoke("GetRepositoryUserAccessList", new object[] {
                        nRepID,
                        bActiveUsersOnly});
            // vUsers is assigned straight from the response. It is null if the server sends no
            // array element.
            vUsers = ((VaultLib.VaultUser[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The Begin form has no out parameter. The user list is only available through
        /// EndGetRepositoryUserAccessList.
        /// </summary>
        public System.IAsyncResult BeginGetRepositoryUserAccessList(int nRepID, bool bActiveUsersOnly, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRepositoryUserAccessList", new object[] {
                        nRepID,
                        bActiveUsersOnly}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same two slots as the blocking form: the int result at 0 and the VaultUser
        /// array at 1.
        /// </summary>
        public int EndGetRepositoryUserAccessList(System.IAsyncResult asyncResult, out VaultLib.VaultUser[] vUsers) {
            object[] results = this.EndInvoke(asyncResult);
            vUsers = ((VaultLib.VaultUser[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void GetRepositoryUserAccessListAsync(int nRepID, bool bActiveUsersOnly) {
            this.GetRepositoryUserAccessListAsync(nRepID, bActiveUsersOnly, null);
        }
        
        /// <summary>
        /// The bool flag and repository id are forwarded in the same order as in the blocking call.
        /// </summary>
        public void GetRepositoryUserAccessListAsync(int nRepID, bool bActiveUsersOnly, object userState) {
            if ((this.GetRepositoryUserAccessListOperationCompleted == null)) {
                this.GetRepositoryUserAccessListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRepositoryUserAccessListOperationCompleted);
            }
            this.InvokeAsync("GetRepositoryUserAccessList", new object[] {
                        nRepID,
                        bActiveUsersOnly}, this.GetRepositoryUserAccessListOperationCompleted, userState);
        }
        
        /// <summary>
        /// The user array reaches subscribers inside the wrapped result array of
        /// GetRepositoryUserAccessListCompletedEventArgs.
        /// </summary>
        private void OnGetRepositoryUserAccessListOperationCompleted(object arg) {
            if ((this.getRepositoryUserAccessListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRepositoryUserAccessListCompleted(this, new GetRepositoryUserAccessListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only nUserID. The repository list is an out value returned in the second result
        /// slot.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetUserRepositoriesAccessList", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetUserRepositoriesAccessList(int nUserID, out VaultLib.VaultRepositoryInfo[] vriArray) {
            // A single-element request, because vriArray is output only.
            object[] results = this.Invoke("GetUserRepositoriesAccessList", new object[] {
                        nUserID});
            // Replaces whatever vriArray held with the server's array, which may be null.
            vriArray = ((VaultLib.VaultRepositoryInfo[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// There is no out parameter here. Callers get vriArray from
        /// EndGetUserRepositoriesAccessList.
        /// </summary>
        public System.IAsyncResult BeginGetUserRepositoriesAccessList(int nUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserRepositoriesAccessList", new object[] {
                        nUserID}, callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke rethrows failures, so vriArray is assigned only when the call succeeded.
        /// </summary>
        public int EndGetUserRepositoriesAccessList(System.IAsyncResult asyncResult, out VaultLib.VaultRepositoryInfo[] vriArray) {
            object[] results = this.EndInvoke(asyncResult);
            vriArray = ((VaultLib.VaultRepositoryInfo[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void GetUserRepositoriesAccessListAsync(int nUserID) {
            this.GetUserRepositoriesAccessListAsync(nUserID, null);
        }
        
        /// <summary>
        /// Starts the call without blocking and reuses the cached callback on later calls.
        /// </summary>
        public void GetUserRepositoriesAccessListAsync(int nUserID, object userState) {
            if ((this.GetUserRepositoriesAccessListOperationCompleted == null)) {
                this.GetUserRepositoriesAccessListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserRepositoriesAccessListOperationCompleted);
            }
            this.InvokeAsync("GetUserRepositoriesAccessList", new object[] {
                        nUserID}, this.GetUserRepositoriesAccessListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getUserRepositoriesAccessListCompleted with the raw results when a subscriber is
        /// attached.
        /// </summary>
        private void OnGetUserRepositoriesAccessListOperationCompleted(object arg) {
            if ((this.getUserRepositoriesAccessListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getUserRepositoriesAccessListCompleted(this, new GetUserRepositoriesAccessListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends four values. The same id parameter is paired with the isGroup flag, and the access
        /// level is serialized through XmlSerializer from the VaultRepositoryAccess type.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AddRepositoryAccess", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddRepositoryAccess(int nRepID, int nUserIDorGroupID, bool isGroup, VaultLib.VaultRepositoryAccess accessLevel) {
            // The order here (repository, id, flag, level) must match the parameter order of the
            // method above for the positional serializer mapping.
            object[] results = this.Invoke("AddRepositoryAccess", new object[] {
                        nRepID,
                        nUserIDorGroupID,
                        isGroup,
                        accessLevel});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends the same four values in the same order as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginAddRepositoryAccess(int nRepID, int nUserIDorGroupID, bool isGroup, VaultLib.VaultRepositoryAccess accessLevel, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddRepositoryAccess", new object[] {
                        nRepID,
                        nUserIDorGroupID,
                        isGroup,
                        accessLevel}, callback, asyncState);
        }
        
        /// <summary>
        /// Only an int comes back. Nothing is written back to the caller.
        /// </summary>
        public int EndAddRepositoryAccess(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void AddRepositoryAccessAsync(int nRepID, int nUserIDorGroupID, bool isGroup, VaultLib.VaultRepositoryAccess accessLevel) {
            this.AddRepositoryAccessAsync(nRepID, nUserIDorGroupID, isGroup, accessLevel, null);
        }
        
        /// <summary>
        /// Forwards all four arguments plus userState to InvokeAsync.
        /// </summary>
        public void AddRepositoryAccessAsync(int nRepID, int nUserIDorGroupID, bool isGroup, VaultLib.VaultRepositoryAccess accessLevel, object userState) {
            if ((this.AddRepositoryAccessOperationCompleted == null)) {
                this.AddRepositoryAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddRepositoryAccessOperationCompleted);
            }
            this.InvokeAsync("AddRepositoryAccess", new object[] {
                        nRepID,
                        nUserIDorGroupID,
                        isGroup,
                        accessLevel}, this.AddRepositoryAccessOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reports the completion through addRepositoryAccessCompleted only if a handler is
        /// present.
        /// </summary>
        private void OnAddRepositoryAccessOperationCompleted(object arg) {
            if ((this.addRepositoryAccessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addRepositoryAccessCompleted(this, new AddRepositoryAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirrors AddRepositoryAccess without the access level, so three values are sent and only
        /// an int result returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/RemoveRepositoryAccess", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int RemoveRepositoryAccess(int nRepID, int nUserIDorGroupID, bool isGroup) {
            // Keeps the same id and flag order as AddRepositoryAccess.
            object[] results = this.Invoke("RemoveRepositoryAccess", new object[] {
                        nRepID,
                        nUserIDorGroupID,
                        isGroup});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The three arguments are sent in the same order as in the blocking call.
        /// </summary>
        public System.IAsyncResult BeginRemoveRepositoryAccess(int nRepID, int nUserIDorGroupID, bool isGroup, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RemoveRepositoryAccess", new object[] {
                        nRepID,
                        nUserIDorGroupID,
                        isGroup}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the int result from slot 0 and rethrows any fault from the call.
        /// </summary>
        public int EndRemoveRepositoryAccess(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void RemoveRepositoryAccessAsync(int nRepID, int nUserIDorGroupID, bool isGroup) {
            this.RemoveRepositoryAccessAsync(nRepID, nUserIDorGroupID, isGroup, null);
        }
        
        /// <summary>
        /// The lazily created delegate is kept in RemoveRepositoryAccessOperationCompleted for
        /// later calls.
        /// </summary>
        public void RemoveRepositoryAccessAsync(int nRepID, int nUserIDorGroupID, bool isGroup, object userState) {
            if ((this.RemoveRepositoryAccessOperationCompleted == null)) {
                this.RemoveRepositoryAccessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRemoveRepositoryAccessOperationCompleted);
            }
            this.InvokeAsync("RemoveRepositoryAccess", new object[] {
                        nRepID,
                        nUserIDorGroupID,
                        isGroup}, this.RemoveRepositoryAccessOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the result for removeRepositoryAccessCompleted subscribers.
        /// </summary>
        private void OnRemoveRepositoryAccessOperationCompleted(object arg) {
            if ((this.removeRepositoryAccessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.removeRepositoryAccessCompleted(this, new RemoveRepositoryAccessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a callback address string, a name and an array of unsigned 64-bit trigger values.
        /// The proxy does no checks on any of them, and the server decides what is valid.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/RegisterPluginNotification", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int RegisterPluginNotification(string strPluginServerCallbackURL, string strName, ulong[] arTriggerEvents) {
            // The trigger array is serialized as repeated XML elements, one per value, in array
            // order.
            object[] results = this.Invoke("RegisterPluginNotification", new object[] {
                        strPluginServerCallbackURL,
                        strName,
                        arTriggerEvents});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends the same three values in the same order. The int result is read in
        /// EndRegisterPluginNotification.
        /// </summary>
        public System.IAsyncResult BeginRegisterPluginNotification(string strPluginServerCallbackURL, string strName, ulong[] arTriggerEvents, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("RegisterPluginNotification", new object[] {
                        strPluginServerCallbackURL,
                        strName,
                        arTriggerEvents}, callback, asyncState);
        }
        
        /// <summary>
        /// Only the int result comes back.
        /// </summary>
        public int EndRegisterPluginNotification(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void RegisterPluginNotificationAsync(string strPluginServerCallbackURL, string strName, ulong[] arTriggerEvents) {
            this.RegisterPluginNotificationAsync(strPluginServerCallbackURL, strName, arTriggerEvents, null);
        }
        
        /// <summary>
        /// Starts the asynchronous registration and caches the completion delegate on first use.
        /// </summary>
        public void RegisterPluginNotificationAsync(string strPluginServerCallbackURL, string strName, ulong[] arTriggerEvents, object userState) {
            if ((this.RegisterPluginNotificationOperationCompleted == null)) {
                this.RegisterPluginNotificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterPluginNotificationOperationCompleted);
            }
            this.InvokeAsync("RegisterPluginNotification", new object[] {
                        strPluginServerCallbackURL,
                        strName,
                        arTriggerEvents}, this.RegisterPluginNotificationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Passes the outcome to registerPluginNotificationCompleted subscribers, if any.
        /// </summary>
        private void OnRegisterPluginNotificationOperationCompleted(object arg) {
            if ((this.registerPluginNotificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.registerPluginNotificationCompleted(this, new RegisterPluginNotificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same parameter list as RegisterPluginNotification but a separate SOAP action, so the
        /// server treats it as a different operation on the same callback address and name.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/SetPluginNotificationTriggers", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetPluginNotificationTriggers(string strPluginServerCallbackURL, string strName, ulong[] arTriggerEvents) {
            // The arguments keep the same order as in RegisterPluginNotification.
            object[] results = this.Invoke("SetPluginNotificationTriggers", new object[] {
                        strPluginServerCallbackURL,
                        strName,
                        arTriggerEvents});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends the arguments in the same order as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginSetPluginNotificationTriggers(string strPluginServerCallbackURL, string strName, ulong[] arTriggerEvents, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetPluginNotificationTriggers", new object[] {
                        strPluginServerCallbackURL,
                        strName,
                        arTriggerEvents}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the int result from slot 0.
        /// </summary>
        public int EndSetPluginNotificationTriggers(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void SetPluginNotificationTriggersAsync(string strPluginServerCallbackURL, string strName, ulong[] arTriggerEvents) {
            this.SetPluginNotificationTriggersAsync(strPluginServerCallbackURL, strName, arTriggerEvents, null);
        }
        
        /// <summary>
        /// Shares the lazy delegate pattern, keyed to this operation's own field.
        /// </summary>
        public void SetPluginNotificationTriggersAsync(string strPluginServerCallbackURL, string strName, ulong[] arTriggerEvents, object userState) {
            if ((this.SetPluginNotificationTriggersOperationCompleted == null)) {
                this.SetPluginNotificationTriggersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetPluginNotificationTriggersOperationCompleted);
            }
            this.InvokeAsync("SetPluginNotificationTriggers", new object[] {
                        strPluginServerCallbackURL,
                        strName,
                        arTriggerEvents}, this.SetPluginNotificationTriggersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises setPluginNotificationTriggersCompleted with the raw results when subscribed.
        /// </summary>
        private void OnSetPluginNotificationTriggersOperationCompleted(object arg) {
            if ((this.setPluginNotificationTriggersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setPluginNotificationTriggersCompleted(this, new SetPluginNotificationTriggersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes only the callback address and name, without trigger values.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/UnregisterPluginNotification", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UnregisterPluginNotification(string strPluginServerCallbackURL, string strName) {
            // Two-element request, with the address first and the name second.
            object[] results = this.Invoke("UnregisterPluginNotification", new object[] {
                        strPluginServerCallbackURL,
                        strName});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends the same two values as the blocking form.
        /// </summary>
        public System.IAsyncResult BeginUnregisterPluginNotification(string strPluginServerCallbackURL, string strName, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnregisterPluginNotification", new object[] {
                        strPluginServerCallbackURL,
                        strName}, callback, asyncState);
        }
        
        /// <summary>
        /// Rethrows any failure from the call and returns its int result.
        /// </summary>
        public int EndUnregisterPluginNotification(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void UnregisterPluginNotificationAsync(string strPluginServerCallbackURL, string strName) {
            this.UnregisterPluginNotificationAsync(strPluginServerCallbackURL, strName, null);
        }
        
        /// <summary>
        /// Starts the unregister call without blocking, reusing the cached delegate.
        /// </summary>
        public void UnregisterPluginNotificationAsync(string strPluginServerCallbackURL, string strName, object userState) {
            if ((this.UnregisterPluginNotificationOperationCompleted == null)) {
                this.UnregisterPluginNotificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnregisterPluginNotificationOperationCompleted);
            }
            this.InvokeAsync("UnregisterPluginNotification", new object[] {
                        strPluginServerCallbackURL,
                        strName}, this.UnregisterPluginNotificationOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the result if no handler is attached to unregisterPluginNotificationCompleted.
        /// </summary>
        private void OnUnregisterPluginNotificationOperationCompleted(object arg) {
            if ((this.unregisterPluginNotificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.unregisterPluginNotificationCompleted(this, new UnregisterPluginNotificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// source is passed by ref. It is serialized into the request, and the object the server
        /// sends back replaces the caller's reference.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AddExternalSource", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddExternalSource(ref VaultLib.VaultExternalSource source) {
            // A single-element request holding the source object.
            object[] results = this.Invoke("AddExternalSource", new object[] {
                        source});
            // After this line the caller holds the server's VaultExternalSource. Changes made on
            // the server side appear only in this new object, not in the one passed in.
            source = ((VaultLib.VaultExternalSource)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// In this form source is only sent. The returned object arrives through
        /// EndAddExternalSource.
        /// </summary>
        public System.IAsyncResult BeginAddExternalSource(VaultLib.VaultExternalSource source, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddExternalSource", new object[] {
                        source}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the returned source from slot 1 into the out parameter.
        /// </summary>
        public int EndAddExternalSource(System.IAsyncResult asyncResult, out VaultLib.VaultExternalSource source) {
            object[] results = this.EndInvoke(asyncResult);
            source = ((VaultLib.VaultExternalSource)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void AddExternalSourceAsync(VaultLib.VaultExternalSource source) {
            this.AddExternalSourceAsync(source, null);
        }
        
        /// <summary>
        /// Caches the completion delegate, then starts the call. The returned source stays inside
        /// the event's result array.
        /// </summary>
        public void AddExternalSourceAsync(VaultLib.VaultExternalSource source, object userState) {
            if ((this.AddExternalSourceOperationCompleted == null)) {
                this.AddExternalSourceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddExternalSourceOperationCompleted);
            }
            this.InvokeAsync("AddExternalSource", new object[] {
                        source}, this.AddExternalSourceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises addExternalSourceCompleted with the raw results only when a subscriber is
        /// attached.
        /// </summary>
        private void OnAddExternalSourceOperationCompleted(object arg) {
            if ((this.addExternalSourceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addExternalSourceCompleted(this, new AddExternalSourceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
