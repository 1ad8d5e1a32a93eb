/*
 * Exposes a group of remote operations on a SOAP web service client, each offered in up to three
 * calling styles built on the SoapHttpClientProtocol base class: a blocking call, a Begin/End
 * pair, and an event-based Async call. Every style packs the arguments into an object array in the
 * order of the method's parameters. Except for the void SerializeOutCachedTree, the reply comes
 * back as an object array whose element 0 is the integer return value and whose later elements
 * fill the out or ref parameters in declaration order. The event-based path creates a
 * SendOrPostCallback field on first use and hands it to InvokeAsync. On completion, a private
 * On...Completed method wraps the outcome in an event-args object and raises the matching event if
 * anything is subscribed. Every synchronous operation shown sends the VaultAuthValue member as a
 * SOAP header, except GetRepositoryStructureDelta, which takes a Guid token as an ordinary
 * argument.
 */
namespace VaultClientNetLib.ClientService {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void FindInFilesByFolderAsync(VaultLib.FindInFilesByFolderQuery q, bool bUseExceptions, object userState) {
            // The completion callback is built on the first async call and kept in the field.
            // Later calls reuse the same delegate instead of allocating a new one each time.
            if ((this.FindInFilesByFolderOperationCompleted == null)) {
                this.FindInFilesByFolderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindInFilesByFolderOperationCompleted);
            }
            // InvokeAsync returns at once and the request runs in the background. The stored
            // callback later runs through the synchronization context captured at this call, so a
            // UI caller receives the completion on its own thread. userState comes back unchanged
            // in the event args and is also the key that CancelAsync uses for this call.
            this.InvokeAsync("FindInFilesByFolder", new object[] {
                        q,
                        bUseExceptions}, this.FindInFilesByFolderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion from the base class and forwards it to subscribers of
        /// findInFilesByFolderCompleted. When nothing is subscribed, the results and any error are
        /// dropped without notice.
        /// </summary>
        private void OnFindInFilesByFolderOperationCompleted(object arg) {
            if ((this.findInFilesByFolderCompleted != null)) {
                // InvokeAsync hands this callback an InvokeCompletedEventArgs, so the cast only
                // unwraps it. Results holds the same object array the blocking call would get.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error and Cancelled are copied through, so a failed or cancelled request still
                // raises the event. Subscribers must check them before reading any result.
                this.findInFilesByFolderCompleted(this, new FindInFilesByFolderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/FindInFilesByFileList", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int FindInFilesByFileList(VaultLib.FindInFilesByFileListQuery q, bool bUseExceptions, out VaultLib.FindInFilesData[] arFifData) {
            // This is the blocking call. The base class serializes q and bUseExceptions into a
            // SOAP request, attaches VaultAuthValue as a header and waits for the reply. A SOAP
            // fault or transport failure surfaces here as an exception, not as a return value.
            object[] results = this.Invoke("FindInFilesByFileList", new object[] {
                        q,
                        bUseExceptions});
            // The reply array holds the return value first and the out parameter second. For a
            // reply shaped like [0, data], arFifData gets data from element 1 and the method
            // returns 0 from element 0.
            arFifData = ((VaultLib.FindInFilesData[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindInFilesByFileList(VaultLib.FindInFilesByFileListQuery q, bool bUseExceptions, System.AsyncCallback callback, object asyncState) {
            // Starts the same request without blocking, and callback runs when the reply arrives.
            // The returned IAsyncResult must be passed to EndFindInFilesByFileList to collect the
            // results or the exception.
            return this.BeginInvoke("FindInFilesByFileList", new object[] {
                        q,
                        bUseExceptions}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndFindInFilesByFileList(System.IAsyncResult asyncResult, out VaultLib.FindInFilesData[] arFifData) {
            // EndInvoke waits if the request has not finished and rethrows any failure from the
            // call. The array it returns has the same layout as the blocking call's.
            object[] results = this.EndInvoke(asyncResult);
            arFifData = ((VaultLib.FindInFilesData[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void FindInFilesByFileListAsync(VaultLib.FindInFilesByFileListQuery q, bool bUseExceptions) {
            // Passes null as userState, so the completed event carries no caller state that could
            // tell overlapping calls apart.
            this.FindInFilesByFileListAsync(q, bUseExceptions, null);
        }
        
        /// <remarks/>
        public void FindInFilesByFileListAsync(VaultLib.FindInFilesByFileListQuery q, bool bUseExceptions, object userState) {
            // The null check makes the delegate creation happen only once per client instance,
            // however many async calls follow.
            if ((this.FindInFilesByFileListOperationCompleted == null)) {
                this.FindInFilesByFileListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindInFilesByFileListOperationCompleted);
            }
            // The arguments must match the blocking overload in count and order, because the same
            // wrapped request is built from them.
            this.InvokeAsync("FindInFilesByFileList", new object[] {
                        q,
                        bUseExceptions}, this.FindInFilesByFileListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the completion to findInFilesByFileListCompleted when it has subscribers,
        /// passing the whole Results array so that the event-args type can expose the return value
        /// and the data array.
        /// </summary>
        private void OnFindInFilesByFileListOperationCompleted(object arg) {
            if ((this.findInFilesByFileListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findInFilesByFileListCompleted(this, new FindInFilesByFileListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/FindLabels", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int FindLabels(VaultLib.FindLabelQueryRequest q, bool bUseExceptions, out VaultLib.VaultLabelItemX[] arLabelItems) {
            // Uses the same two-argument request shape as FindInFilesByFileList. The label items
            // come back in element 1 and the integer result in element 0.
            object[] results = this.Invoke("FindLabels", new object[] {
                        q,
                        bUseExceptions});
            // The cast requires element 1 to deserialize as a VaultLabelItemX array; a null
            // element passes the cast and leaves arLabelItems null.
            arLabelItems = ((VaultLib.VaultLabelItemX[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginFindLabels(VaultLib.FindLabelQueryRequest q, bool bUseExceptions, System.AsyncCallback callback, object asyncState) {
            // This is the non-blocking start of FindLabels; EndFindLabels must later be given the
            // returned IAsyncResult to read arLabelItems.
            return this.BeginInvoke("FindLabels", new object[] {
                        q,
                        bUseExceptions}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndFindLabels(System.IAsyncResult asyncResult, out VaultLib.VaultLabelItemX[] arLabelItems) {
            // Waits for completion if needed, then applies the same index layout as the blocking
            // FindLabels.
            object[] results = this.EndInvoke(asyncResult);
            arLabelItems = ((VaultLib.VaultLabelItemX[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void FindLabelsAsync(VaultLib.FindLabelQueryRequest q, bool bUseExceptions) {
            // Delegates to the userState overload with null, so both overloads share a single code
            // path and callback.
            this.FindLabelsAsync(q, bUseExceptions, null);
        }
        
        /// <remarks/>
        public void FindLabelsAsync(VaultLib.FindLabelQueryRequest q, bool bUseExceptions, object userState) {
            // The first event-based call creates the callback. Every later call, including
            // overlapping ones, reuses it.
            if ((this.FindLabelsOperationCompleted == null)) {
                this.FindLabelsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindLabelsOperationCompleted);
            }
            this.InvokeAsync("FindLabels", new object[] {
                        q,
                        bUseExceptions}, this.FindLabelsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises FindLabelsCompleted with the wrapped results, but only if a handler is attached
        /// at the moment the reply arrives.
        /// </summary>
        private void OnFindLabelsOperationCompleted(object arg) {
            if ((this.FindLabelsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.FindLabelsCompleted(this, new FindLabelsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetPluginURLByName", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetPluginURLByName(string strPluginName, out string strURL) {
            // The request carries only the plugin name. strURL is taken from element 1 whatever
            // integer element 0 holds, because the method itself does not inspect the return
            // value.
            object[] results = this.Invoke("GetPluginURLByName", new object[] {
                        strPluginName});
            strURL = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetPluginURLByName(string strPluginName, System.AsyncCallback callback, object asyncState) {
            // The single string argument is the whole request body. callback and asyncState go to
            // the base class and are not sent to the service.
            return this.BeginInvoke("GetPluginURLByName", new object[] {
                        strPluginName}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetPluginURLByName(System.IAsyncResult asyncResult, out string strURL) {
            // Reads the same two-element reply as the blocking call: the URL at index 1 and the
            // result at index 0.
            object[] results = this.EndInvoke(asyncResult);
            strURL = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetPluginURLByNameAsync(string strPluginName) {
            this.GetPluginURLByNameAsync(strPluginName, null);
        }
        
        /// <remarks/>
        public void GetPluginURLByNameAsync(string strPluginName, object userState) {
            // The lazily created callback routes the completion to
            // OnGetPluginURLByNameOperationCompleted.
            if ((this.GetPluginURLByNameOperationCompleted == null)) {
                this.GetPluginURLByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPluginURLByNameOperationCompleted);
            }
            this.InvokeAsync("GetPluginURLByName", new object[] {
                        strPluginName}, this.GetPluginURLByNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the finished call in GetPluginURLByNameCompletedEventArgs and raises
        /// GetPluginURLByNameCompleted if there is a subscriber.
        /// </summary>
        private void OnGetPluginURLByNameOperationCompleted(object arg) {
            if ((this.GetPluginURLByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPluginURLByNameCompleted(this, new GetPluginURLByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AuthenticateWithNotificationServer", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AuthenticateWithNotificationServer(out int nAppNotifyEnabled, out string strNotifyServerURL, out string strAuthTicket) {
            // No arguments are sent, so an empty array is passed and only the header identifies
            // the caller. The reply has four elements: the int return value at 0, then
            // nAppNotifyEnabled, strNotifyServerURL and strAuthTicket at 1 to 3, in declaration
            // order.
            object[] results = this.Invoke("AuthenticateWithNotificationServer", new object[0]);
            // Each cast must match the type the service returns at that position; an int read from
            // a position that held a string would throw InvalidCastException.
            nAppNotifyEnabled = ((int)(results[1]));
            strNotifyServerURL = ((string)(results[2]));
            strAuthTicket = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAuthenticateWithNotificationServer(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AuthenticateWithNotificationServer", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndAuthenticateWithNotificationServer(out int nAppNotifyEnabled, out string strNotifyServerURL, out string strAuthTicket, System.IAsyncResult asyncResult) {
            // Unlike the other End methods here, this one takes its out parameters before
            // asyncResult, so callers pass the IAsyncResult last. The array layout is the same as
            // in the blocking call.
            object[] results = this.EndInvoke(asyncResult);
            nAppNotifyEnabled = ((int)(results[1]));
            strNotifyServerURL = ((string)(results[2]));
            strAuthTicket = ((string)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AuthenticateWithNotificationServerAsync() {
            this.AuthenticateWithNotificationServerAsync(null);
        }
        
        /// <remarks/>
        public void AuthenticateWithNotificationServerAsync(object userState) {
            if ((this.AuthenticateWithNotificationServerOperationCompleted == null)) {
                this.AuthenticateWithNotificationServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuthenticateWithNotificationServerOperationCompleted);
            }
            // An empty argument array is passed here as well, so the async request is identical to
            // the blocking one.
            this.InvokeAsync("AuthenticateWithNotificationServer", new object[0], this.AuthenticateWithNotificationServerOperationCompleted, userState);
        }
        
        private void OnAuthenticateWithNotificationServerOperationCompleted(object arg) {
            if ((this.AuthenticateWithNotificationServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AuthenticateWithNotificationServerCompleted(this, new AuthenticateWithNotificationServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetNotificationCriteriaOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetNotificationCriteriaOptions(int nRepID, out VaultLib.NotificationCriteriaOptions nco) {
            // nRepID is boxed into the argument array. nco is a single object taken from element
            // 1, not an array.
            object[] results = this.Invoke("GetNotificationCriteriaOptions", new object[] {
                        nRepID});
            nco = ((VaultLib.NotificationCriteriaOptions)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetNotificationCriteriaOptions(int nRepID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNotificationCriteriaOptions", new object[] {
                        nRepID}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetNotificationCriteriaOptions(System.IAsyncResult asyncResult, out VaultLib.NotificationCriteriaOptions nco) {
            // Collects the reply of BeginGetNotificationCriteriaOptions and splits it the same way
            // as the blocking call.
            object[] results = this.EndInvoke(asyncResult);
            nco = ((VaultLib.NotificationCriteriaOptions)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetNotificationCriteriaOptionsAsync(int nRepID) {
            this.GetNotificationCriteriaOptionsAsync(nRepID, null);
        }
        
        /// <remarks/>
        public void GetNotificationCriteriaOptionsAsync(int nRepID, object userState) {
            // This sets up the callback on first use, like the other event-based overloads in this
            // class.
            if ((this.GetNotificationCriteriaOptionsOperationCompleted == null)) {
                this.GetNotificationCriteriaOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNotificationCriteriaOptionsOperationCompleted);
            }
            this.InvokeAsync("GetNotificationCriteriaOptions", new object[] {
                        nRepID}, this.GetNotificationCriteriaOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetNotificationCriteriaOptionsCompleted with the unwrapped results, error,
        /// cancellation flag and user state.
        /// </summary>
        private void OnGetNotificationCriteriaOptionsOperationCompleted(object arg) {
            if ((this.GetNotificationCriteriaOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNotificationCriteriaOptionsCompleted(this, new GetNotificationCriteriaOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetRepositoryStructureDelta", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetRepositoryStructureDelta(System.Guid guidSecurityToken, int nRepID, long nBaseRevision, long nTargetRevision, out VaultLib.VaultRepositoryDelta rd) {
            // This operation has no SoapHeader attribute, so VaultAuthValue is not sent, and the
            // Guid passed first is the only token in the request. The four values must stay in the
            // order of the method's parameters, and both revisions travel as 64-bit longs.
            object[] results = this.Invoke("GetRepositoryStructureDelta", new object[] {
                        guidSecurityToken,
                        nRepID,
                        nBaseRevision,
                        nTargetRevision});
            // The delta arrives as one object in element 1, and the integer result is in element
            // 0.
            rd = ((VaultLib.VaultRepositoryDelta)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRepositoryStructureDelta(System.Guid guidSecurityToken, int nRepID, long nBaseRevision, long nTargetRevision, System.AsyncCallback callback, object asyncState) {
            // Uses the same four-argument array as the blocking call, so the non-blocking path
            // sends the token as an argument and no header.
            return this.BeginInvoke("GetRepositoryStructureDelta", new object[] {
                        guidSecurityToken,
                        nRepID,
                        nBaseRevision,
                        nTargetRevision}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetRepositoryStructureDelta(System.IAsyncResult asyncResult, out VaultLib.VaultRepositoryDelta rd) {
            // Collects the delta once the request started by BeginGetRepositoryStructureDelta has
            // finished.
            object[] results = this.EndInvoke(asyncResult);
            rd = ((VaultLib.VaultRepositoryDelta)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetRepositoryStructureDeltaAsync(System.Guid guidSecurityToken, int nRepID, long nBaseRevision, long nTargetRevision) {
            // Forwards to the overload that takes userState, passing null.
            this.GetRepositoryStructureDeltaAsync(guidSecurityToken, nRepID, nBaseRevision, nTargetRevision, null);
        }
        
        /// <remarks/>
        public void GetRepositoryStructureDeltaAsync(System.Guid guidSecurityToken, int nRepID, long nBaseRevision, long nTargetRevision, object userState) {
            if ((this.GetRepositoryStructureDeltaOperationCompleted == null)) {
                this.GetRepositoryStructureDeltaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRepositoryStructureDeltaOperationCompleted);
            }
            // The token and revisions are passed in the same order as in the blocking and Begin
            // forms, so all three styles send an identical request.
            this.InvokeAsync("GetRepositoryStructureDelta", new object[] {
                        guidSecurityToken,
                        nRepID,
                        nBaseRevision,
                        nTargetRevision}, this.GetRepositoryStructureDeltaOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetRepositoryStructureDeltaCompleted when a handler is attached, and otherwise
        /// discards the outcome.
        /// </summary>
        private void OnGetRepositoryStructureDeltaOperationCompleted(object arg) {
            if ((this.GetRepositoryStructureDeltaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRepositoryStructureDeltaCompleted(this, new GetRepositoryStructureDeltaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetMergeBranchesCommentTemplateInfo", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetMergeBranchesCommentTemplateInfo(out string strChangesetHeader, out string strChangesetBody, out string strChangesetFooter, out string strChangesetItem, out bool bAllowAccessChangesetCommentTemplate) {
            // The reply has six elements. Element 0 is the int return value, elements 1 to 4 are
            // the header, body, footer and item strings, and element 5 is the bool. Swapping two
            // string indexes would silently swap values, while a wrong index for the bool would
            // throw InvalidCastException.
            object[] results = this.Invoke("GetMergeBranchesCommentTemplateInfo", new object[0]);
            strChangesetHeader = ((string)(results[1]));
            strChangesetBody = ((string)(results[2]));
            strChangesetFooter = ((string)(results[3]));
            strChangesetItem = ((string)(results[4]));
            bAllowAccessChangesetCommentTemplate = ((bool)(results[5]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetMergeBranchesCommentTemplateInfo(System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetMergeBranchesCommentTemplateInfo", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetMergeBranchesCommentTemplateInfo(System.IAsyncResult asyncResult, out string strChangesetHeader, out string strChangesetBody, out string strChangesetFooter, out string strChangesetItem, out bool bAllowAccessChangesetCommentTemplate) {
            // Reads the same six-element array as the blocking call; the index for each out
            // parameter must stay in step with it.
            object[] results = this.EndInvoke(asyncResult);
            strChangesetHeader = ((string)(results[1]));
            strChangesetBody = ((string)(results[2]));
            strChangesetFooter = ((string)(results[3]));
            strChangesetItem = ((string)(results[4]));
            bAllowAccessChangesetCommentTemplate = ((bool)(results[5]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetMergeBranchesCommentTemplateInfoAsync() {
            this.GetMergeBranchesCommentTemplateInfoAsync(null);
        }
        
        /// <remarks/>
        public void GetMergeBranchesCommentTemplateInfoAsync(object userState) {
            // The callback is created once and then shared by every later
            // GetMergeBranchesCommentTemplateInfoAsync call.
            if ((this.GetMergeBranchesCommentTemplateInfoOperationCompleted == null)) {
                this.GetMergeBranchesCommentTemplateInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMergeBranchesCommentTemplateInfoOperationCompleted);
            }
            this.InvokeAsync("GetMergeBranchesCommentTemplateInfo", new object[0], this.GetMergeBranchesCommentTemplateInfoOperationCompleted, userState);
        }
        
        private void OnGetMergeBranchesCommentTemplateInfoOperationCompleted(object arg) {
            if ((this.GetMergeBranchesCommentTemplateInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The event args receive the whole results array, so all five returned values
                // reach subscribers together.
                this.GetMergeBranchesCommentTemplateInfoCompleted(this, new GetMergeBranchesCommentTemplateInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetTxItemsForListTxIDs", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetTxItemsForListTxIDs(int nRepID, long[] arTxIDs, out VaultLib.VaultTxVersionInfo[] arTxVersionInfo) {
            // arTxIDs travels as one element of the argument array, so a list such as {10, 11, 12}
            // counts as one parameter, not three. The reply's element 1 is the VaultTxVersionInfo
            // array.
            object[] results = this.Invoke("GetTxItemsForListTxIDs", new object[] {
                        nRepID,
                        arTxIDs});
            arTxVersionInfo = ((VaultLib.VaultTxVersionInfo[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetTxItemsForListTxIDs(int nRepID, long[] arTxIDs, System.AsyncCallback callback, object asyncState) {
            // As in the blocking call, nRepID and the whole ID array are the two request
            // arguments.
            return this.BeginInvoke("GetTxItemsForListTxIDs", new object[] {
                        nRepID,
                        arTxIDs}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetTxItemsForListTxIDs(System.IAsyncResult asyncResult, out VaultLib.VaultTxVersionInfo[] arTxVersionInfo) {
            // The version info array is read from index 1 and the result from index 0.
            object[] results = this.EndInvoke(asyncResult);
            arTxVersionInfo = ((VaultLib.VaultTxVersionInfo[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetTxItemsForListTxIDsAsync(int nRepID, long[] arTxIDs) {
            this.GetTxItemsForListTxIDsAsync(nRepID, arTxIDs, null);
        }
        
        /// <remarks/>
        public void GetTxItemsForListTxIDsAsync(int nRepID, long[] arTxIDs, object userState) {
            // This creates the shared completion callback on first use.
            if ((this.GetTxItemsForListTxIDsOperationCompleted == null)) {
                this.GetTxItemsForListTxIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTxItemsForListTxIDsOperationCompleted);
            }
            this.InvokeAsync("GetTxItemsForListTxIDs", new object[] {
                        nRepID,
                        arTxIDs}, this.GetTxItemsForListTxIDsOperationCompleted, userState);
        }
        
        private void OnGetTxItemsForListTxIDsOperationCompleted(object arg) {
            // Subscribers receive GetTxItemsForListTxIDsCompletedEventArgs, built from the raw
            // results array.
            if ((this.GetTxItemsForListTxIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTxItemsForListTxIDsCompleted(this, new GetTxItemsForListTxIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetFolderChangesArchiveDelta", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetFolderChangesArchiveDelta(VaultLib.VaultFolderChangesArchiveRequest reqBFCA, out VaultLib.VaultFolderDelta vfdArchive) {
            // The attributes on this method are listed in a different order from its neighbours,
            // but attribute order has no effect, so the header is still sent. The whole request is
            // the single reqBFCA object.
            object[] results = this.Invoke("GetFolderChangesArchiveDelta", new object[] {
                        reqBFCA});
            vfdArchive = ((VaultLib.VaultFolderDelta)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderChangesArchiveDelta(VaultLib.VaultFolderChangesArchiveRequest reqBFCA, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderChangesArchiveDelta", new object[] {
                        reqBFCA}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetFolderChangesArchiveDelta(System.IAsyncResult asyncResult, out VaultLib.VaultFolderDelta vfdArchive) {
            // Splits the reply into the folder delta at index 1 and the result at index 0.
            object[] results = this.EndInvoke(asyncResult);
            vfdArchive = ((VaultLib.VaultFolderDelta)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetFolderChangesArchiveDeltaAsync(VaultLib.VaultFolderChangesArchiveRequest reqBFCA) {
            this.GetFolderChangesArchiveDeltaAsync(reqBFCA, null);
        }
        
        /// <remarks/>
        public void GetFolderChangesArchiveDeltaAsync(VaultLib.VaultFolderChangesArchiveRequest reqBFCA, object userState) {
            // This creates the shared completion callback on first use.
            if ((this.GetFolderChangesArchiveDeltaOperationCompleted == null)) {
                this.GetFolderChangesArchiveDeltaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderChangesArchiveDeltaOperationCompleted);
            }
            this.InvokeAsync("GetFolderChangesArchiveDelta", new object[] {
                        reqBFCA}, this.GetFolderChangesArchiveDeltaOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetFolderChangesArchiveDeltaCompleted with the wrapped outcome, if a handler is
        /// attached.
        /// </summary>
        private void OnGetFolderChangesArchiveDeltaOperationCompleted(object arg) {
            if ((this.GetFolderChangesArchiveDeltaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderChangesArchiveDeltaCompleted(this, new GetFolderChangesArchiveDeltaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/SerializeOutCachedTree", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void SerializeOutCachedTree(int nRepID, long nRevID, bool bAppendToFile) {
            // The operation returns nothing, so the array from Invoke is ignored, and only an
            // exception reports failure.
            this.Invoke("SerializeOutCachedTree", new object[] {
                        nRepID,
                        nRevID,
                        bAppendToFile});
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginSerializeOutCachedTree(int nRepID, long nRevID, bool bAppendToFile, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SerializeOutCachedTree", new object[] {
                        nRepID,
                        nRevID,
                        bAppendToFile}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndSerializeOutCachedTree(System.IAsyncResult asyncResult) {
            // EndInvoke is still needed to finish the call and surface any exception, even though
            // there is no value to read.
            this.EndInvoke(asyncResult);
        }
        
        /// <remarks/>
        public void SerializeOutCachedTreeAsync(int nRepID, long nRevID, bool bAppendToFile) {
            this.SerializeOutCachedTreeAsync(nRepID, nRevID, bAppendToFile, null);
        }
        
        /// <remarks/>
        public void SerializeOutCachedTreeAsync(int nRepID, long nRevID, bool bAppendToFile, object userState) {
            // This follows the same lazy callback setup as the value-returning operations.
            if ((this.SerializeOutCachedTreeOperationCompleted == null)) {
                this.SerializeOutCachedTreeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSerializeOutCachedTreeOperationCompleted);
            }
            this.InvokeAsync("SerializeOutCachedTree", new object[] {
                        nRepID,
                        nRevID,
                        bAppendToFile}, this.SerializeOutCachedTreeOperationCompleted, userState);
        }
        
        private void OnSerializeOutCachedTreeOperationCompleted(object arg) {
            if ((this.SerializeOutCachedTreeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // With no results to carry, the event gets a plain AsyncCompletedEventArgs holding
                // only the error, the cancellation flag and the user state.
                this.SerializeOutCachedTreeCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetFolderRollbackInfo", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetFolderRollbackInfo(long nObjID, int nRepID, long sourceObjVerID, long sourceTxID, long targetObjVerID, long targetTxID, string strRepositoryPath, System.Collections.Generic.List<long> listTxIDs, ref VaultLib.VaultFolderDelta vfd, ref System.Collections.Generic.List<VaultLib.VaultTxVersionInfo> listTxVersionInfos) {
            // vfd and listTxVersionInfos are ref parameters. Their current values are sent as the
            // last two of the ten request arguments, and the values from the reply replace them.
            object[] results = this.Invoke("GetFolderRollbackInfo", new object[] {
                        nObjID,
                        nRepID,
                        sourceObjVerID,
                        sourceTxID,
                        targetObjVerID,
                        targetTxID,
                        strRepositoryPath,
                        listTxIDs,
                        vfd,
                        listTxVersionInfos});
            // The reply holds the return value at 0, then the two ref values at 1 and 2 in
            // declaration order. Assigning them overwrites whatever the caller passed in.
            vfd = ((VaultLib.VaultFolderDelta)(results[1]));
            listTxVersionInfos = ((System.Collections.Generic.List<VaultLib.VaultTxVersionInfo>)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetFolderRollbackInfo(long nObjID, int nRepID, long sourceObjVerID, long sourceTxID, long targetObjVerID, long targetTxID, string strRepositoryPath, System.Collections.Generic.List<long> listTxIDs, ref VaultLib.VaultFolderDelta vfd, ref System.Collections.Generic.List<VaultLib.VaultTxVersionInfo> listTxVersionInfos, System.AsyncCallback callback, object asyncState) {
            // The ref parameters are only read here to build the request. This method returns
            // before any reply arrives, so it writes nothing back to them.
            return this.BeginInvoke("GetFolderRollbackInfo", new object[] {
                        nObjID,
                        nRepID,
                        sourceObjVerID,
                        sourceTxID,
                        targetObjVerID,
                        targetTxID,
                        strRepositoryPath,
                        listTxIDs,
                        vfd,
                        listTxVersionInfos}, callback, asyncState);
        }
    }
}
