/*
 * Client-side SOAP calls for administrative work on groups, repository options, server and email
 * options, backups, restore and a key fetch. Each request is a wrapped document-literal message
 * that carries the VaultAuthValue header. Each operation comes in three call styles that share one
 * wire operation name: a blocking method built on Invoke, a Begin/End pair built on BeginInvoke
 * and EndInvoke, and an event-based Async method built on InvokeAsync. Invoke and EndInvoke hand
 * back an object array whose slot 0 is the int status and whose slot 1, where present, is the ref
 * or out value. The event path keeps one SendOrPostCallback field per operation, created on first
 * use, which turns InvokeCompletedEventArgs into typed args and raises the matching event only
 * when a handler is attached.
 */
namespace VaultClientNetLib.AdminService {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using VaultLib;
    
    
    public partial class VaultAdminService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <summary>
        /// Starts DeleteGroup without blocking, so the int status arrives through the
        /// DeleteGroupCompleted event rather than a return value. userState goes out with the call
        /// and comes back unchanged in the event args, which lets one handler tell several
        /// concurrent deletions apart.
        /// </summary>
        public void DeleteGroupAsync(int nGroupID, object userState)
        {
            // The callback delegate is built only on the first async call and then reused. Every
            // later DeleteGroup call therefore posts to the same OnDeleteGroupOperationCompleted
            // target.
            if ((this.DeleteGroupOperationCompleted == null))
            {
                this.DeleteGroupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteGroupOperationCompleted);
            }
            // The argument array must match the server message's parameter order; here the single
            // element is the group id.
            this.InvokeAsync("DeleteGroup", new object[] {
                        nGroupID}, this.DeleteGroupOperationCompleted, userState);
        }

        /// <summary>
        /// Runs once InvokeAsync finishes, whether it succeeded, failed or was cancelled. It is
        /// posted through the synchronization context that was current when InvokeAsync was called,
        /// so handlers run there and not on an I/O thread.
        /// </summary>
        private void OnDeleteGroupOperationCompleted(object arg)
        {
            // With no subscriber the completion is dropped, and that includes any error, so a
            // server fault goes unnoticed on this path.
            if ((this.DeleteGroupCompleted != null))
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied as they are into the typed
                // args; handlers should check Error and Cancelled before relying on any result.
                this.DeleteGroupCompleted(this, new DeleteGroupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking fetch of one group's details. The SoapHeader attribute makes the proxy
        /// serialize the VaultAuthValue member into the request header. Wrapped literal style puts
        /// groupid inside an element named after the operation. vGroup is out-only, so nothing is
        /// sent for it.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetGroupDetails", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetGroupDetails(int groupid, out VaultGroupDetails vGroup) {
            // Invoke blocks until the response arrives and throws on a SOAP fault or a transport
            // failure, in which case neither assignment below runs.
            object[] results = this.Invoke("GetGroupDetails", new object[] {
                        groupid});
            // The response array holds the return value first, then out and ref values in
            // declaration order, so index 1 is vGroup and index 0 is the status.
            vGroup = ((VaultGroupDetails)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half of the IAsyncResult pattern. No details slot is passed in, because the
        /// details come back only through EndGetGroupDetails.
        /// </summary>
        public System.IAsyncResult BeginGetGroupDetails(int groupid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetGroupDetails", new object[] {
                        groupid}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult that BeginGetGroupDetails returned on this same proxy.
        /// EndInvoke waits if the call is still running and rethrows any failure before either cast
        /// runs.
        /// </summary>
        public int EndGetGroupDetails(System.IAsyncResult asyncResult, out VaultGroupDetails vGroup) {
            // Same result layout as the blocking call: slot 0 is the int status and slot 1 is the
            // group details.
            object[] results = this.EndInvoke(asyncResult);
            vGroup = ((VaultGroupDetails)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Shorthand for the overload below with a null userState, so handlers get null back in
        /// UserState.
        /// </summary>
        public void GetGroupDetailsAsync(int groupid) {
            this.GetGroupDetailsAsync(groupid, null);
        }
        
        public void GetGroupDetailsAsync(int groupid, object userState) {
            // Lazy creation as in DeleteGroupAsync; the delegate is stored for reuse by later
            // calls on this instance.
            if ((this.GetGroupDetailsOperationCompleted == null)) {
                this.GetGroupDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetGroupDetailsOperationCompleted);
            }
            // Only groupid is sent; the details reach the caller through GetGroupDetailsCompleted.
            this.InvokeAsync("GetGroupDetails", new object[] {
                        groupid}, this.GetGroupDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the raw completion into GetGroupDetailsCompletedEventArgs for subscribers of
        /// getGroupDetailsCompleted.
        /// </summary>
        private void OnGetGroupDetailsOperationCompleted(object arg) {
            // The null check and the call below read the same field, getGroupDetailsCompleted, so
            // the raise is skipped when no one listens.
            if ((this.getGroupDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getGroupDetailsCompleted(this, new GetGroupDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Lists group summaries for the repository given by repid. vGroups is ref, so the caller's
        /// array is serialized into the request and the reference is then replaced by whatever the
        /// server returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListGroupsForRepository", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ListGroupsForRepository(int repid, ref VaultGroupSummary[] vGroups) {
            // Both repid and the current vGroups go out in this order, matching the wrapped
            // message's child elements.
            object[] results = this.Invoke("ListGroupsForRepository", new object[] {
                        repid,
                        vGroups});
            // Overwrites the caller's reference instead of filling the old array. Passing a
            // two-element array and receiving five summaries leaves the caller holding a new
            // five-element array, and the original array is untouched.
            vGroups = ((VaultGroupSummary[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// A ref cannot be held open across an asynchronous call, so vGroups is taken by value here
        /// and the updated array is available only from the out parameter of
        /// EndListGroupsForRepository.
        /// </summary>
        public System.IAsyncResult BeginListGroupsForRepository(int repid, VaultGroupSummary[] vGroups, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListGroupsForRepository", new object[] {
                        repid,
                        vGroups}, callback, asyncState);
        }
        
        /// <summary>
        /// Slot 1 holds the server's array. It replaces nothing the caller passed to Begin; it is
        /// simply handed out.
        /// </summary>
        public int EndListGroupsForRepository(System.IAsyncResult asyncResult, out VaultGroupSummary[] vGroups) {
            object[] results = this.EndInvoke(asyncResult);
            vGroups = ((VaultGroupSummary[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand for the overload below.
        /// </summary>
        public void ListGroupsForRepositoryAsync(int repid, VaultGroupSummary[] vGroups) {
            this.ListGroupsForRepositoryAsync(repid, vGroups, null);
        }
        
        public void ListGroupsForRepositoryAsync(int repid, VaultGroupSummary[] vGroups, object userState) {
            // Creates the completion delegate once and reuses it for every later
            // ListGroupsForRepository async call.
            if ((this.ListGroupsForRepositoryOperationCompleted == null)) {
                this.ListGroupsForRepositoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListGroupsForRepositoryOperationCompleted);
            }
            // Sends repid and the caller's array; the returned array is available only inside
            // ListGroupsForRepositoryCompletedEventArgs.
            this.InvokeAsync("ListGroupsForRepository", new object[] {
                        repid,
                        vGroups}, this.ListGroupsForRepositoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises listGroupsForRepositoryCompleted with typed args when a handler is attached;
        /// otherwise the result is discarded.
        /// </summary>
        private void OnListGroupsForRepositoryOperationCompleted(object arg) {
            if ((this.listGroupsForRepositoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listGroupsForRepositoryCompleted(this, new ListGroupsForRepositoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Lists groups, with no filter argument beyond the ref array. The array passed in is sent
        /// and then replaced, as in ListGroupsForRepository.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListGroups", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListGroups(ref VaultGroup[] vGroups) {
            // The only request element is the caller's current vGroups value.
            object[] results = this.Invoke("ListGroups", new object[] {
                        vGroups});
            // After this line the caller's variable points at the server's array, not at the one
            // it passed in.
            vGroups = ((VaultGroup[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// By-value array for the same reason as BeginListGroupsForRepository; read the result
        /// through EndListGroups.
        /// </summary>
        public System.IAsyncResult BeginListGroups(VaultGroup[] vGroups, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListGroups", new object[] {
                        vGroups}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the pending call if needed, rethrows any failure, then unpacks status and
        /// array from slots 0 and 1.
        /// </summary>
        public int EndListGroups(System.IAsyncResult asyncResult, out VaultGroup[] vGroups) {
            object[] results = this.EndInvoke(asyncResult);
            vGroups = ((VaultGroup[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void ListGroupsAsync(VaultGroup[] vGroups) {
            this.ListGroupsAsync(vGroups, null);
        }
        
        public void ListGroupsAsync(VaultGroup[] vGroups, object userState) {
            // One delegate per proxy instance, built on first use.
            if ((this.ListGroupsOperationCompleted == null)) {
                this.ListGroupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListGroupsOperationCompleted);
            }
            // The new array arrives only through the completed event, never through the vGroups
            // argument.
            this.InvokeAsync("ListGroups", new object[] {
                        vGroups}, this.ListGroupsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw completion in ListGroupsCompletedEventArgs for listGroupsCompleted
        /// subscribers.
        /// </summary>
        private void OnListGroupsOperationCompleted(object arg) {
            if ((this.listGroupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listGroupsCompleted(this, new ListGroupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Write-only call that sends repository options and gets back only an int status. Anything
        /// the server changes in vOptions is not sent back to the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/SetRepositoryOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int SetRepositoryOptions(VaultRepositoryOptions vOptions) {
            object[] results = this.Invoke("SetRepositoryOptions", new object[] {
                        vOptions});
            // With no ref or out parameter, only slot 0 is read.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half; the status is read through EndSetRepositoryOptions.
        /// </summary>
        public System.IAsyncResult BeginSetRepositoryOptions(VaultRepositoryOptions vOptions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetRepositoryOptions", new object[] {
                        vOptions}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if still running and rethrows failures; like the blocking call, it yields only the
        /// status.
        /// </summary>
        public int EndSetRepositoryOptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void SetRepositoryOptionsAsync(VaultRepositoryOptions vOptions) {
            this.SetRepositoryOptionsAsync(vOptions, null);
        }
        
        public void SetRepositoryOptionsAsync(VaultRepositoryOptions vOptions, object userState) {
            // Delegate created lazily once, then reused.
            if ((this.SetRepositoryOptionsOperationCompleted == null)) {
                this.SetRepositoryOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetRepositoryOptionsOperationCompleted);
            }
            // Sends vOptions as the only request element.
            this.InvokeAsync("SetRepositoryOptions", new object[] {
                        vOptions}, this.SetRepositoryOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises setRepositoryOptionsCompleted only when a handler is attached; otherwise the
        /// status and any error are lost.
        /// </summary>
        private void OnSetRepositoryOptionsOperationCompleted(object arg) {
            if ((this.setRepositoryOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setRepositoryOptionsCompleted(this, new SetRepositoryOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends server email options and returns only the int status. Reading them back is done
        /// through ListServerEmailOptions.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/SetServerEmailOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetServerEmailOptions(VaultServerEmailOptions vOptions) {
            object[] results = this.Invoke("SetServerEmailOptions", new object[] {
                        vOptions});
            // Only the status slot exists for this operation.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half; pair it with EndSetServerEmailOptions on the same proxy.
        /// </summary>
        public System.IAsyncResult BeginSetServerEmailOptions(VaultServerEmailOptions vOptions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetServerEmailOptions", new object[] {
                        vOptions}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits and rethrows, then reads slot 0 only.
        /// </summary>
        public int EndSetServerEmailOptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void SetServerEmailOptionsAsync(VaultServerEmailOptions vOptions) {
            this.SetServerEmailOptionsAsync(vOptions, null);
        }
        
        public void SetServerEmailOptionsAsync(VaultServerEmailOptions vOptions, object userState) {
            // Lazy, one-time delegate creation as for the other operations.
            if ((this.SetServerEmailOptionsOperationCompleted == null)) {
                this.SetServerEmailOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetServerEmailOptionsOperationCompleted);
            }
            // vOptions is the single argument.
            this.InvokeAsync("SetServerEmailOptions", new object[] {
                        vOptions}, this.SetServerEmailOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion in SetServerEmailOptionsCompletedEventArgs for
        /// setServerEmailOptionsCompleted subscribers.
        /// </summary>
        private void OnSetServerEmailOptionsOperationCompleted(object arg) {
            if ((this.setServerEmailOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setServerEmailOptionsCompleted(this, new SetServerEmailOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reads the server's email options through the ref parameter. The object passed in is
        /// still serialized into the request and the caller's reference is then replaced by the
        /// response.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListServerEmailOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ListServerEmailOptions(ref VaultServerEmailOptions vOptions) {
            object[] results = this.Invoke("ListServerEmailOptions", new object[] {
                        vOptions});
            // The caller now holds the server's object from slot 1, not the one it passed in.
            vOptions = ((VaultServerEmailOptions)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// vOptions is taken by value and sent; the returned options come only from
        /// EndListServerEmailOptions.
        /// </summary>
        public System.IAsyncResult BeginListServerEmailOptions(VaultServerEmailOptions vOptions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListServerEmailOptions", new object[] {
                        vOptions}, callback, asyncState);
        }
        
        /// <summary>
        /// Slot 1 becomes the out value and slot 0 the status; failures are rethrown before either
        /// cast.
        /// </summary>
        public int EndListServerEmailOptions(System.IAsyncResult asyncResult, out VaultServerEmailOptions vOptions) {
            object[] results = this.EndInvoke(asyncResult);
            vOptions = ((VaultServerEmailOptions)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void ListServerEmailOptionsAsync(VaultServerEmailOptions vOptions) {
            this.ListServerEmailOptionsAsync(vOptions, null);
        }
        
        public void ListServerEmailOptionsAsync(VaultServerEmailOptions vOptions, object userState) {
            // Creates the completion delegate on first use.
            if ((this.ListServerEmailOptionsOperationCompleted == null)) {
                this.ListServerEmailOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListServerEmailOptionsOperationCompleted);
            }
            // The caller's vOptions object is sent; the server's copy comes back in the event
            // args.
            this.InvokeAsync("ListServerEmailOptions", new object[] {
                        vOptions}, this.ListServerEmailOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises listServerEmailOptionsCompleted with typed args when anyone listens.
        /// </summary>
        private void OnListServerEmailOptionsOperationCompleted(object arg) {
            if ((this.listServerEmailOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listServerEmailOptionsCompleted(this, new ListServerEmailOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Writes general server options, paired with ListServerOptions for reading them. Only an
        /// int status comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/SetServerOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetServerOptions(VaultServerOptions vOptions) {
            object[] results = this.Invoke("SetServerOptions", new object[] {
                        vOptions});
            // No out data, so only slot 0 is read.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half; the status is read through EndSetServerOptions.
        /// </summary>
        public System.IAsyncResult BeginSetServerOptions(VaultServerOptions vOptions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetServerOptions", new object[] {
                        vOptions}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion if needed and rethrows any failure before reading the status.
        /// </summary>
        public int EndSetServerOptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void SetServerOptionsAsync(VaultServerOptions vOptions) {
            this.SetServerOptionsAsync(vOptions, null);
        }
        
        public void SetServerOptionsAsync(VaultServerOptions vOptions, object userState) {
            // Delegate built once per instance.
            if ((this.SetServerOptionsOperationCompleted == null)) {
                this.SetServerOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetServerOptionsOperationCompleted);
            }
            // vOptions is the single request element.
            this.InvokeAsync("SetServerOptions", new object[] {
                        vOptions}, this.SetServerOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises setServerOptionsCompleted with typed args when a handler is attached.
        /// </summary>
        private void OnSetServerOptionsOperationCompleted(object arg) {
            if ((this.setServerOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setServerOptionsCompleted(this, new SetServerOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Reads general server options into the ref parameter. As with ListServerEmailOptions, the
        /// passed object is sent along and then replaced.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListServerOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int ListServerOptions(ref VaultServerOptions vOptions) {
            object[] results = this.Invoke("ListServerOptions", new object[] {
                        vOptions});
            // Replaces the caller's reference with the deserialized server options.
            vOptions = ((VaultServerOptions)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// By-value argument; the options come back through EndListServerOptions.
        /// </summary>
        public System.IAsyncResult BeginListServerOptions(VaultServerOptions vOptions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListServerOptions", new object[] {
                        vOptions}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks status and options from slots 0 and 1 after EndInvoke returns.
        /// </summary>
        public int EndListServerOptions(System.IAsyncResult asyncResult, out VaultServerOptions vOptions) {
            object[] results = this.EndInvoke(asyncResult);
            vOptions = ((VaultServerOptions)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void ListServerOptionsAsync(VaultServerOptions vOptions) {
            this.ListServerOptionsAsync(vOptions, null);
        }
        
        public void ListServerOptionsAsync(VaultServerOptions vOptions, object userState) {
            // Lazy, one-time delegate creation.
            if ((this.ListServerOptionsOperationCompleted == null)) {
                this.ListServerOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListServerOptionsOperationCompleted);
            }
            // The passed options object goes out; results arrive in
            // ListServerOptionsCompletedEventArgs.
            this.InvokeAsync("ListServerOptions", new object[] {
                        vOptions}, this.ListServerOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises listServerOptionsCompleted with typed args when someone listens.
        /// </summary>
        private void OnListServerOptionsOperationCompleted(object arg) {
            if ((this.listServerOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listServerOptionsCompleted(this, new ListServerOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Lists backups into the ref array vBackup. Whatever array the caller passes is sent with
        /// the request and then replaced by the server's array.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListBackups", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListBackups(ref VaultBackup[] vBackup) {
            object[] results = this.Invoke("ListBackups", new object[] {
                        vBackup});
            // The caller's reference now points at the returned array; the old array is not
            // modified.
            vBackup = ((VaultBackup[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// By-value array; the list is read through EndListBackups.
        /// </summary>
        public System.IAsyncResult BeginListBackups(VaultBackup[] vBackup, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListBackups", new object[] {
                        vBackup}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits, rethrows failures, then hands out slot 1 as the backup array and slot 0 as the
        /// status.
        /// </summary>
        public int EndListBackups(System.IAsyncResult asyncResult, out VaultBackup[] vBackup) {
            object[] results = this.EndInvoke(asyncResult);
            vBackup = ((VaultBackup[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void ListBackupsAsync(VaultBackup[] vBackup) {
            this.ListBackupsAsync(vBackup, null);
        }
        
        public void ListBackupsAsync(VaultBackup[] vBackup, object userState) {
            // Creates the completion delegate once per proxy.
            if ((this.ListBackupsOperationCompleted == null)) {
                this.ListBackupsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListBackupsOperationCompleted);
            }
            // The returned list is available only through the completed event.
            this.InvokeAsync("ListBackups", new object[] {
                        vBackup}, this.ListBackupsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises listBackupsCompleted with typed args when a handler is attached.
        /// </summary>
        private void OnListBackupsOperationCompleted(object arg) {
            if ((this.listBackupsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listBackupsCompleted(this, new ListBackupsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Requests a backup from the server. The VaultBackup passed by ref is sent as the request
        /// and replaced by the server's returned VaultBackup, so the caller sees the server's
        /// version afterwards.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/CreateBackup", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int CreateBackup(ref VaultBackup vBackup) {
            object[] results = this.Invoke("CreateBackup", new object[] {
                        vBackup});
            // The caller's variable is reassigned from slot 1 only when Invoke returns normally;
            // after a fault it still refers to the object that was passed in.
            vBackup = ((VaultBackup)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The backup description is sent by value; the server's updated object comes back through
        /// EndCreateBackup.
        /// </summary>
        public System.IAsyncResult BeginCreateBackup(VaultBackup vBackup, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CreateBackup", new object[] {
                        vBackup}, callback, asyncState);
        }
        
        /// <summary>
        /// Slot 1 becomes the out backup and slot 0 the status, after EndInvoke has waited and
        /// rethrown any failure.
        /// </summary>
        public int EndCreateBackup(System.IAsyncResult asyncResult, out VaultBackup vBackup) {
            object[] results = this.EndInvoke(asyncResult);
            vBackup = ((VaultBackup)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void CreateBackupAsync(VaultBackup vBackup) {
            this.CreateBackupAsync(vBackup, null);
        }
        
        public void CreateBackupAsync(VaultBackup vBackup, object userState) {
            // Lazy, one-time delegate creation.
            if ((this.CreateBackupOperationCompleted == null)) {
                this.CreateBackupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCreateBackupOperationCompleted);
            }
            // Sends the backup description; the result arrives through the completed event.
            this.InvokeAsync("CreateBackup", new object[] {
                        vBackup}, this.CreateBackupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises createBackupCompleted with typed args when someone listens.
        /// </summary>
        private void OnCreateBackupOperationCompleted(object arg) {
            if ((this.createBackupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createBackupCompleted(this, new CreateBackupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Deletes the backup described by vBackup, passed by value, so nothing is written back to
        /// the caller; only the int status returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/DeleteBackup", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int DeleteBackup(VaultBackup vBackup) {
            object[] results = this.Invoke("DeleteBackup", new object[] {
                        vBackup});
            // Only the status slot is read, since there is no ref or out parameter.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half; pair it with EndDeleteBackup.
        /// </summary>
        public System.IAsyncResult BeginDeleteBackup(VaultBackup vBackup, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteBackup", new object[] {
                        vBackup}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits if needed, rethrows failures, and returns the status.
        /// </summary>
        public int EndDeleteBackup(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void DeleteBackupAsync(VaultBackup vBackup) {
            this.DeleteBackupAsync(vBackup, null);
        }
        
        public void DeleteBackupAsync(VaultBackup vBackup, object userState) {
            // Delegate built on first use and kept.
            if ((this.DeleteBackupOperationCompleted == null)) {
                this.DeleteBackupOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteBackupOperationCompleted);
            }
            // vBackup is the single request element.
            this.InvokeAsync("DeleteBackup", new object[] {
                        vBackup}, this.DeleteBackupOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises deleteBackupCompleted when a handler is attached; otherwise the outcome is
        /// dropped.
        /// </summary>
        private void OnDeleteBackupOperationCompleted(object arg) {
            if ((this.deleteBackupCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.deleteBackupCompleted(this, new DeleteBackupCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches a key string from the server through the ref parameter. The string passed in is
        /// sent with the request and the caller's variable is then replaced by the returned string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetRSAKey", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetRSAKey(ref string strKey) {
            object[] results = this.Invoke("GetRSAKey", new object[] {
                        strKey});
            // Slot 1 is the returned string and replaces the caller's value; slot 0 is the status.
            strKey = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The string is sent by value; the returned key comes through EndGetRSAKey.
        /// </summary>
        public System.IAsyncResult BeginGetRSAKey(string strKey, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRSAKey", new object[] {
                        strKey}, callback, asyncState);
        }
        
        /// <summary>
        /// After waiting and rethrowing any failure, the key comes from slot 1 and the status from
        /// slot 0.
        /// </summary>
        public int EndGetRSAKey(System.IAsyncResult asyncResult, out string strKey) {
            object[] results = this.EndInvoke(asyncResult);
            strKey = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void GetRSAKeyAsync(string strKey) {
            this.GetRSAKeyAsync(strKey, null);
        }
        
        public void GetRSAKeyAsync(string strKey, object userState) {
            // Lazy, one-time delegate creation.
            if ((this.GetRSAKeyOperationCompleted == null)) {
                this.GetRSAKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRSAKeyOperationCompleted);
            }
            // Sends strKey; the returned key is delivered in GetRSAKeyCompletedEventArgs.
            this.InvokeAsync("GetRSAKey", new object[] {
                        strKey}, this.GetRSAKeyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getRSAKeyCompleted with typed args when someone listens.
        /// </summary>
        private void OnGetRSAKeyOperationCompleted(object arg) {
            if ((this.getRSAKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRSAKeyCompleted(this, new GetRSAKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a VaultRestore request by value and returns only an int status; nothing is written
        /// back to vRestore.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/Restore", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int Restore(VaultRestore vRestore) {
            object[] results = this.Invoke("Restore", new object[] {
                        vRestore});
            // There is no out data, so only slot 0 is read.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begin half; the status is read through EndRestore.
        /// </summary>
        public System.IAsyncResult BeginRestore(VaultRestore vRestore, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Restore", new object[] {
                        vRestore}, callback, asyncState);
        }
        
        /// <summary>
        /// Waits for completion if needed, rethrows any failure and returns the status.
        /// </summary>
        public int EndRestore(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Null-userState shorthand.
        /// </summary>
        public void RestoreAsync(VaultRestore vRestore) {
            this.RestoreAsync(vRestore, null);
        }
        
        public void RestoreAsync(VaultRestore vRestore, object userState) {
            // Creates the completion delegate once and reuses it for later Restore calls.
            if ((this.RestoreOperationCompleted == null)) {
                this.RestoreOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRestoreOperationCompleted);
            }
            // vRestore is the single request element; the status arrives through the completed
            // event.
            this.InvokeAsync("Restore", new object[] {
                        vRestore}, this.RestoreOperationCompleted, userState);
        }
        
        /// <summary>
        /// Final completion handler: converts the raw args into RestoreCompletedEventArgs for
        /// restoreCompleted subscribers and does nothing when none are attached.
        /// </summary>
        private void OnRestoreOperationCompleted(object arg) {
            if ((this.restoreCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.restoreCompleted(this, new RestoreCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
