#pragma warning disable 1591

namespace VaultClientNetLib.DragnetService {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    public partial class DragnetWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Convenience overload that passes null as userState, so subscribers to the Completed
        /// event see null in UserState for calls started this way.
        /// </summary>
        public void ListCustomFieldDetailsAsync(int nFieldID) {
            this.ListCustomFieldDetailsAsync(nFieldID, null);
        }
        
        /// <summary>
        /// Starts the request without blocking and returns at once. The field ID is sent as the
        /// only request parameter, and the outcome arrives later through
        /// OnListCustomFieldDetailsOperationCompleted.
        /// </summary>
        public void ListCustomFieldDetailsAsync(int nFieldID, object userState) {
            // The callback delegate is built on the first asynchronous call and then kept, so
            // later calls reuse the same instance instead of allocating a new one each time.
            if ((this.ListCustomFieldDetailsOperationCompleted == null)) {
                this.ListCustomFieldDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListCustomFieldDetailsOperationCompleted);
            }
            // The operation name string must stay identical to the blocking method's name, because
            // the base class finds the SOAP action and namespaces through it. userState travels
            // with the request and is handed back in the completion arguments.
            this.InvokeAsync("ListCustomFieldDetails", new object[] {
                        nFieldID}, this.ListCustomFieldDetailsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous call finishes. arg is the InvokeCompletedEventArgs that the
        /// base class passes to the SendOrPostCallback.
        /// </summary>
        private void OnListCustomFieldDetailsOperationCompleted(object arg) {
            // With no subscriber attached, the outcome is dropped, including any error.
            if ((this.ListCustomFieldDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Repackages the raw Results array, Error, Cancelled flag and UserState into the
                // operation-specific event args, then raises the event with this proxy as the
                // sender.
                this.ListCustomFieldDetailsCompleted(this, new ListCustomFieldDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The SoapHeader attribute sends the value of the member named VaultAuthValue as a SOAP
        /// header with this request. The Begin and Async variants carry no attributes of their own;
        /// they get the same header because they invoke by this method's name.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/GetLoggedInUserID", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetLoggedInUserID() {
            // No request parameters are sent, hence the empty array. The response array holds only
            // the return value.
            object[] results = this.Invoke("GetLoggedInUserID", new object[0]);
            // results[0] is the deserialized return value, unboxed to int.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Starts the request and returns immediately. The returned IAsyncResult must later be
        /// passed to EndGetLoggedInUserID to collect the value or any exception.
        /// </summary>
        public System.IAsyncResult BeginGetLoggedInUserID(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLoggedInUserID", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Waits for the request started by BeginGetLoggedInUserID if it has not finished, then
        /// reads the same result slot as the blocking form.
        /// </summary>
        public int EndGetLoggedInUserID(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void GetLoggedInUserIDAsync() {
            this.GetLoggedInUserIDAsync(null);
        }
        
        /// <summary>
        /// Same lazy callback setup as the other XxxAsync methods; the int result reaches
        /// subscribers through GetLoggedInUserIDCompletedEventArgs.
        /// </summary>
        public void GetLoggedInUserIDAsync(object userState) {
            if ((this.GetLoggedInUserIDOperationCompleted == null)) {
                this.GetLoggedInUserIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLoggedInUserIDOperationCompleted);
            }
            // InvokeAsync posts the completion callback on the synchronization context that was
            // current when this call started. In a UI application, that means the Completed event
            // fires on the calling thread's context.
            this.InvokeAsync("GetLoggedInUserID", new object[0], this.GetLoggedInUserIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetLoggedInUserIDCompleted only if something is subscribed.
        /// </summary>
        private void OnGetLoggedInUserIDOperationCompleted(object arg) {
            if ((this.GetLoggedInUserIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLoggedInUserIDCompleted(this, new GetLoggedInUserIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Unlike most operations here, this request carries no VaultAuthValue header. The login
        /// and password strings are placed in the request body exactly as passed.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/LoginPlainText", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int LoginPlainText(string strLogin, string strPassword, out string strAuthTicket) {
            // Entries in this array must follow the method's input parameter order: login first,
            // then password. The out parameter is not sent; it is filled from the response.
            object[] results = this.Invoke("LoginPlainText", new object[] {
                        strLogin,
                        strPassword});
            // Out values follow the return value in the results array. For a response with return
            // value 0 and ticket string T, results is {0, T}, so the ticket is read from index 1
            // and the return code from index 0.
            strAuthTicket = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Only the two inputs are sent. The ticket becomes available later from
        /// EndLoginPlainText's out parameter.
        /// </summary>
        public System.IAsyncResult BeginLoginPlainText(string strLogin, string strPassword, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("LoginPlainText", new object[] {
                        strLogin,
                        strPassword}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same two slots as the blocking form: index 1 for the ticket and index 0 for
        /// the return code.
        /// </summary>
        public int EndLoginPlainText(System.IAsyncResult asyncResult, out string strAuthTicket) {
            object[] results = this.EndInvoke(asyncResult);
            strAuthTicket = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState to the full overload.
        /// </summary>
        public void LoginPlainTextAsync(string strLogin, string strPassword) {
            this.LoginPlainTextAsync(strLogin, strPassword, null);
        }
        
        /// <summary>
        /// The return code and ticket reach subscribers through LoginPlainTextCompletedEventArgs,
        /// which is built from the Results array.
        /// </summary>
        public void LoginPlainTextAsync(string strLogin, string strPassword, object userState) {
            if ((this.LoginPlainTextOperationCompleted == null)) {
                this.LoginPlainTextOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginPlainTextOperationCompleted);
            }
            this.InvokeAsync("LoginPlainText", new object[] {
                        strLogin,
                        strPassword}, this.LoginPlainTextOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises LoginPlainTextCompleted only if a handler is attached.
        /// </summary>
        private void OnLoginPlainTextOperationCompleted(object arg) {
            if ((this.LoginPlainTextCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginPlainTextCompleted(this, new LoginPlainTextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the VaultAuthValue header, so the result reflects whatever credentials that member
        /// holds when the call is made.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/CheckLoggedIn", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckLoggedIn() {
            // There are no inputs, so an empty parameter array is sent.
            object[] results = this.Invoke("CheckLoggedIn", new object[0]);
            // The single result is unboxed to bool.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Must be paired with EndCheckLoggedIn to obtain the bool and observe any failure.
        /// </summary>
        public System.IAsyncResult BeginCheckLoggedIn(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CheckLoggedIn", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Reads the bool from the first slot, as the blocking form does.
        /// </summary>
        public bool EndCheckLoggedIn(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        public void CheckLoggedInAsync() {
            this.CheckLoggedInAsync(null);
        }
        
        /// <summary>
        /// Creates the callback once, then starts the call. The bool result is delivered through
        /// CheckLoggedInCompletedEventArgs.
        /// </summary>
        public void CheckLoggedInAsync(object userState) {
            if ((this.CheckLoggedInOperationCompleted == null)) {
                this.CheckLoggedInOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckLoggedInOperationCompleted);
            }
            this.InvokeAsync("CheckLoggedIn", new object[0], this.CheckLoggedInOperationCompleted, userState);
        }
        
        /// <summary>
        /// Builds the operation-specific args from the raw completion data before raising the
        /// event.
        /// </summary>
        private void OnCheckLoggedInOperationCompleted(object arg) {
            if ((this.CheckLoggedInCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckLoggedInCompleted(this, new CheckLoggedInCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sent without the VaultAuthValue header and declared with no return value.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/Logout", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void Logout() {
            // The results array from Invoke is ignored because this operation has no output.
            this.Invoke("Logout", new object[0]);
        }
        
        /// <summary>
        /// Even without a result, EndLogout must still be called with the returned IAsyncResult to
        /// finish the call.
        /// </summary>
        public System.IAsyncResult BeginLogout(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Logout", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// EndInvoke completes the call and rethrows any exception raised during it. Its empty
        /// result is discarded.
        /// </summary>
        public void EndLogout(System.IAsyncResult asyncResult) {
            this.EndInvoke(asyncResult);
        }
        
        public void LogoutAsync() {
            this.LogoutAsync(null);
        }
        
        /// <summary>
        /// Lazily creates the callback and starts the call with no parameters.
        /// </summary>
        public void LogoutAsync(object userState) {
            if ((this.LogoutOperationCompleted == null)) {
                this.LogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutOperationCompleted);
            }
            this.InvokeAsync("Logout", new object[0], this.LogoutOperationCompleted, userState);
        }
        
        /// <summary>
        /// Logout has no result, so the plain AsyncCompletedEventArgs is used. It carries only the
        /// error, the cancellation flag and the user state, and the Results array is not passed on.
        /// </summary>
        private void OnLogoutOperationCompleted(object arg) {
            if ((this.LogoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogoutCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a status code and fills mProjects from the second response element. Carries the
        /// VaultAuthValue header.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/ListProjects", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListProjects(out MantisLib.MantisProject[] mProjects) {
            // No inputs are sent. The response holds the status code at index 0 and the project
            // array at index 1.
            object[] results = this.Invoke("ListProjects", new object[0]);
            // Casting a null element to an array type yields null, so mProjects can be null rather
            // than an empty array; callers should check before iterating.
            mProjects = ((MantisLib.MantisProject[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Started without inputs; the project array is collected from EndListProjects.
        /// </summary>
        public System.IAsyncResult BeginListProjects(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListProjects", new object[0], callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the same two slots as the blocking form, so mProjects may likewise be null.
        /// </summary>
        public int EndListProjects(System.IAsyncResult asyncResult, out MantisLib.MantisProject[] mProjects) {
            object[] results = this.EndInvoke(asyncResult);
            mProjects = ((MantisLib.MantisProject[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void ListProjectsAsync() {
            this.ListProjectsAsync(null);
        }
        
        /// <summary>
        /// Starts the call after ensuring the callback exists. The project array and status code
        /// arrive through ListProjectsCompletedEventArgs.
        /// </summary>
        public void ListProjectsAsync(object userState) {
            if ((this.ListProjectsOperationCompleted == null)) {
                this.ListProjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListProjectsOperationCompleted);
            }
            this.InvokeAsync("ListProjects", new object[0], this.ListProjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the full Results array so that the event args can expose both the status code
        /// and the array.
        /// </summary>
        private void OnListProjectsOperationCompleted(object arg) {
            if ((this.ListProjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListProjectsCompleted(this, new ListProjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Lists users for the project ID in pid, which is the only request parameter, and sends
        /// the VaultAuthValue header.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/ListUsers", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListUsers(int pid, out MantisLib.MantisUser[] mUsers) {
            object[] results = this.Invoke("ListUsers", new object[] {
                        pid});
            // The user array is read from index 1 and may be null if the response element is null.
            mUsers = ((MantisLib.MantisUser[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// pid is captured in the parameter array at this point, so changing the caller's variable
        /// afterwards has no effect on the request.
        /// </summary>
        public System.IAsyncResult BeginListUsers(int pid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListUsers", new object[] {
                        pid}, callback, asyncState);
        }
        
        /// <summary>
        /// Pairs with BeginListUsers and fills mUsers and the status code from the response.
        /// </summary>
        public int EndListUsers(System.IAsyncResult asyncResult, out MantisLib.MantisUser[] mUsers) {
            object[] results = this.EndInvoke(asyncResult);
            mUsers = ((MantisLib.MantisUser[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void ListUsersAsync(int pid) {
            this.ListUsersAsync(pid, null);
        }
        
        /// <summary>
        /// Same lazy callback pattern; the pid and userState are sent together, and userState is
        /// returned unchanged in the event args.
        /// </summary>
        public void ListUsersAsync(int pid, object userState) {
            if ((this.ListUsersOperationCompleted == null)) {
                this.ListUsersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListUsersOperationCompleted);
            }
            this.InvokeAsync("ListUsers", new object[] {
                        pid}, this.ListUsersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the user list through ListUsersCompletedEventArgs, provided a handler is
        /// attached.
        /// </summary>
        private void OnListUsersOperationCompleted(object arg) {
            if ((this.ListUsersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListUsersCompleted(this, new ListUsersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Lists milestones for a single project ID and carries the VaultAuthValue header.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/ListMilestones", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListMilestones(int pid, out MantisLib.MantisMilestone[] mMilestones) {
            object[] results = this.Invoke("ListMilestones", new object[] {
                        pid});
            // The milestone array comes from index 1 and the status code from index 0; a null
            // element leaves mMilestones null.
            mMilestones = ((MantisLib.MantisMilestone[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begins the call; the milestones are retrieved through EndListMilestones.
        /// </summary>
        public System.IAsyncResult BeginListMilestones(int pid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListMilestones", new object[] {
                        pid}, callback, asyncState);
        }
        
        /// <summary>
        /// Mirrors the blocking form's unpacking of the two result slots.
        /// </summary>
        public int EndListMilestones(System.IAsyncResult asyncResult, out MantisLib.MantisMilestone[] mMilestones) {
            object[] results = this.EndInvoke(asyncResult);
            mMilestones = ((MantisLib.MantisMilestone[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void ListMilestonesAsync(int pid) {
            this.ListMilestonesAsync(pid, null);
        }
        
        /// <summary>
        /// Starts the call after ensuring the callback exists. The result arrives through
        /// ListMilestonesCompletedEventArgs.
        /// </summary>
        public void ListMilestonesAsync(int pid, object userState) {
            if ((this.ListMilestonesOperationCompleted == null)) {
                this.ListMilestonesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListMilestonesOperationCompleted);
            }
            this.InvokeAsync("ListMilestones", new object[] {
                        pid}, this.ListMilestonesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Fires ListMilestonesCompleted only when a handler is subscribed.
        /// </summary>
        private void OnListMilestonesOperationCompleted(object arg) {
            if ((this.ListMilestonesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListMilestonesCompleted(this, new ListMilestonesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches one milestone by project ID and milestone ID. The two IDs are sent in that
        /// order, nPID before nMID.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/GetMilestone", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetMilestone(int nPID, int nMID, out MantisLib.MantisMilestone mMilestone) {
            // Swapping the two entries would send the milestone ID as the project ID, because the
            // values are matched to request elements by their position.
            object[] results = this.Invoke("GetMilestone", new object[] {
                        nPID,
                        nMID});
            // A single MantisMilestone comes back at index 1. The reference cast lets a null
            // element through, so mMilestone can be null.
            mMilestone = ((MantisLib.MantisMilestone)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends both IDs in the same order as the blocking form.
        /// </summary>
        public System.IAsyncResult BeginGetMilestone(int nPID, int nMID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMilestone", new object[] {
                        nPID,
                        nMID}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the milestone and status code exactly as the blocking form does.
        /// </summary>
        public int EndGetMilestone(System.IAsyncResult asyncResult, out MantisLib.MantisMilestone mMilestone) {
            object[] results = this.EndInvoke(asyncResult);
            mMilestone = ((MantisLib.MantisMilestone)(results[1]));
            return ((int)(results[0]));
        }
        
        public void GetMilestoneAsync(int nPID, int nMID) {
            this.GetMilestoneAsync(nPID, nMID, null);
        }
        
        /// <summary>
        /// Lazily creates the callback, then starts the call with both IDs and the caller's
        /// userState.
        /// </summary>
        public void GetMilestoneAsync(int nPID, int nMID, object userState) {
            if ((this.GetMilestoneOperationCompleted == null)) {
                this.GetMilestoneOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMilestoneOperationCompleted);
            }
            this.InvokeAsync("GetMilestone", new object[] {
                        nPID,
                        nMID}, this.GetMilestoneOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the milestone and status code through GetMilestoneCompletedEventArgs.
        /// </summary>
        private void OnGetMilestoneOperationCompleted(object arg) {
            if ((this.GetMilestoneCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMilestoneCompleted(this, new GetMilestoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the project ID and a full milestone object to change an existing milestone. Only a
        /// status code comes back, so there is no out parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/ModifyMilestone", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ModifyMilestone(int nPID, MantisLib.MantisMilestone mMilestone) {
            // The milestone object is serialized into the request body during this blocking call,
            // after nPID.
            object[] results = this.Invoke("ModifyMilestone", new object[] {
                        nPID,
                        mMilestone});
            // The only response element is the status code at index 0.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begins the modification; the status code must be collected through EndModifyMilestone.
        /// </summary>
        public System.IAsyncResult BeginModifyMilestone(int nPID, MantisLib.MantisMilestone mMilestone, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyMilestone", new object[] {
                        nPID,
                        mMilestone}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the status code from the finished asynchronous call.
        /// </summary>
        public int EndModifyMilestone(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void ModifyMilestoneAsync(int nPID, MantisLib.MantisMilestone mMilestone) {
            this.ModifyMilestoneAsync(nPID, mMilestone, null);
        }
        
        /// <summary>
        /// Same lazy callback pattern; the status code reaches subscribers through
        /// ModifyMilestoneCompletedEventArgs.
        /// </summary>
        public void ModifyMilestoneAsync(int nPID, MantisLib.MantisMilestone mMilestone, object userState) {
            if ((this.ModifyMilestoneOperationCompleted == null)) {
                this.ModifyMilestoneOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyMilestoneOperationCompleted);
            }
            this.InvokeAsync("ModifyMilestone", new object[] {
                        nPID,
                        mMilestone}, this.ModifyMilestoneOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ModifyMilestoneCompleted with this proxy as the sender.
        /// </summary>
        private void OnModifyMilestoneOperationCompleted(object arg) {
            if ((this.ModifyMilestoneCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyMilestoneCompleted(this, new ModifyMilestoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a milestone to the project named by nPID. It has the same parameter shape as
        /// ModifyMilestone, and the operation name string is the only thing that makes the request
        /// differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/AddMilestone", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddMilestone(int nPID, MantisLib.MantisMilestone mMilestone) {
            // Parameter order is the project ID first, then the milestone object.
            object[] results = this.Invoke("AddMilestone", new object[] {
                        nPID,
                        mMilestone});
            // Returns only the status code; nothing else is read from the response.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begins the add; it must be finished with EndAddMilestone.
        /// </summary>
        public System.IAsyncResult BeginAddMilestone(int nPID, MantisLib.MantisMilestone mMilestone, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddMilestone", new object[] {
                        nPID,
                        mMilestone}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the status code from the first slot.
        /// </summary>
        public int EndAddMilestone(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void AddMilestoneAsync(int nPID, MantisLib.MantisMilestone mMilestone) {
            this.AddMilestoneAsync(nPID, mMilestone, null);
        }
        
        /// <summary>
        /// Starts the add asynchronously after ensuring the completion callback exists.
        /// </summary>
        public void AddMilestoneAsync(int nPID, MantisLib.MantisMilestone mMilestone, object userState) {
            if ((this.AddMilestoneOperationCompleted == null)) {
                this.AddMilestoneOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddMilestoneOperationCompleted);
            }
            this.InvokeAsync("AddMilestone", new object[] {
                        nPID,
                        mMilestone}, this.AddMilestoneOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the completion data in AddMilestoneCompletedEventArgs before raising the event.
        /// </summary>
        private void OnAddMilestoneOperationCompleted(object arg) {
            if ((this.AddMilestoneCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddMilestoneCompleted(this, new AddMilestoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Deletes a milestone identified by the project ID pid and the milestone ID mid, sent in
        /// that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/DeleteMilestone", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteMilestone(int pid, int mid) {
            // Both IDs are boxed into the parameter array; the response carries a single status
            // code.
            object[] results = this.Invoke("DeleteMilestone", new object[] {
                        pid,
                        mid});
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begins the delete; the status code is collected with EndDeleteMilestone.
        /// </summary>
        public System.IAsyncResult BeginDeleteMilestone(int pid, int mid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteMilestone", new object[] {
                        pid,
                        mid}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the status code from the completed asynchronous delete.
        /// </summary>
        public int EndDeleteMilestone(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void DeleteMilestoneAsync(int pid, int mid) {
            this.DeleteMilestoneAsync(pid, mid, null);
        }
        
        /// <summary>
        /// Lazily creates the callback, then starts the delete with both IDs.
        /// </summary>
        public void DeleteMilestoneAsync(int pid, int mid, object userState) {
            if ((this.DeleteMilestoneOperationCompleted == null)) {
                this.DeleteMilestoneOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteMilestoneOperationCompleted);
            }
            this.InvokeAsync("DeleteMilestone", new object[] {
                        pid,
                        mid}, this.DeleteMilestoneOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DeleteMilestoneCompleted only if a handler is attached.
        /// </summary>
        private void OnDeleteMilestoneOperationCompleted(object arg) {
            if ((this.DeleteMilestoneCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteMilestoneCompleted(this, new DeleteMilestoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Lists categories for a single project ID; it has the same shape as ListMilestones, but
        /// the array type is MantisCategory.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/ListCategories", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListCategories(int pid, out MantisLib.MantisCategory[] mCategories) {
            object[] results = this.Invoke("ListCategories", new object[] {
                        pid});
            // Reads the category array from index 1. A null element leaves mCategories null.
            mCategories = ((MantisLib.MantisCategory[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begins the call; the categories come back through EndListCategories.
        /// </summary>
        public System.IAsyncResult BeginListCategories(int pid, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListCategories", new object[] {
                        pid}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the array and status code in the same way as the blocking form.
        /// </summary>
        public int EndListCategories(System.IAsyncResult asyncResult, out MantisLib.MantisCategory[] mCategories) {
            object[] results = this.EndInvoke(asyncResult);
            mCategories = ((MantisLib.MantisCategory[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void ListCategoriesAsync(int pid) {
            this.ListCategoriesAsync(pid, null);
        }
        
        /// <summary>
        /// Starts the call after ensuring the callback exists; the results arrive through
        /// ListCategoriesCompletedEventArgs.
        /// </summary>
        public void ListCategoriesAsync(int pid, object userState) {
            if ((this.ListCategoriesOperationCompleted == null)) {
                this.ListCategoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListCategoriesOperationCompleted);
            }
            this.InvokeAsync("ListCategories", new object[] {
                        pid}, this.ListCategoriesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the raw Results array so that both outputs reach the event args.
        /// </summary>
        private void OnListCategoriesOperationCompleted(object arg) {
            if ((this.ListCategoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListCategoriesCompleted(this, new ListCategoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Fetches one category by project ID and category ID, sent in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/GetCategory", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetCategory(int nPID, int nCID, out MantisLib.MantisCategory mCategory) {
            // Entries are matched to request elements by position, so nPID must come before nCID.
            object[] results = this.Invoke("GetCategory", new object[] {
                        nPID,
                        nCID});
            // The category comes from index 1; the reference cast lets a null element through
            // unchanged.
            mCategory = ((MantisLib.MantisCategory)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begins the lookup with both IDs in the same order as the blocking form.
        /// </summary>
        public System.IAsyncResult BeginGetCategory(int nPID, int nCID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCategory", new object[] {
                        nPID,
                        nCID}, callback, asyncState);
        }
        
        /// <summary>
        /// Unpacks the category and status code as the blocking form does.
        /// </summary>
        public int EndGetCategory(System.IAsyncResult asyncResult, out MantisLib.MantisCategory mCategory) {
            object[] results = this.EndInvoke(asyncResult);
            mCategory = ((MantisLib.MantisCategory)(results[1]));
            return ((int)(results[0]));
        }
        
        public void GetCategoryAsync(int nPID, int nCID) {
            this.GetCategoryAsync(nPID, nCID, null);
        }
        
        /// <summary>
        /// Lazily creates the callback, then starts the lookup with both IDs and the userState.
        /// </summary>
        public void GetCategoryAsync(int nPID, int nCID, object userState) {
            if ((this.GetCategoryOperationCompleted == null)) {
                this.GetCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCategoryOperationCompleted);
            }
            this.InvokeAsync("GetCategory", new object[] {
                        nPID,
                        nCID}, this.GetCategoryOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers the category through GetCategoryCompletedEventArgs when a handler is
        /// subscribed.
        /// </summary>
        private void OnGetCategoryOperationCompleted(object arg) {
            if ((this.GetCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCategoryCompleted(this, new GetCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the project ID and a full category object to change an existing category. Only a
        /// status code is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.vendor.example/schemas/dragnet/ModifyCategory", RequestNamespace="http://www.vendor.example/schemas/dragnet", ResponseNamespace="http://www.vendor.example/schemas/dragnet", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ModifyCategory(int nPID, MantisLib.MantisCategory mCategory) {
            // The category object is serialized after nPID in the request body during this
            // blocking call.
            object[] results = this.Invoke("ModifyCategory", new object[] {
                        nPID,
                        mCategory});
            // Reads only the status code from the response.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Begins the modification; it must be finished with EndModifyCategory.
        /// </summary>
        public System.IAsyncResult BeginModifyCategory(int nPID, MantisLib.MantisCategory mCategory, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyCategory", new object[] {
                        nPID,
                        mCategory}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the status code from the finished asynchronous call.
        /// </summary>
        public int EndModifyCategory(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState through to the overload that also takes userState.
        /// </summary>
        public void ModifyCategoryAsync(int nPID, MantisLib.MantisCategory mCategory) {
            this.ModifyCategoryAsync(nPID, mCategory, null);
        }
    }
}

#pragma warning restore 1591
