/*
 * Client-side proxy methods for a SOAP version-control service, covering branch points, object
 * version history, user lists, repository and folder structure, checkout changes, transactions and
 * labels. Most operations come in three forms: a blocking call through Invoke, a Begin/End pair
 * built on BeginInvoke and EndInvoke, and an event-based Async call. In the Async form, completion
 * passes through a delegate field created on first use into a private On...OperationCompleted
 * handler, which raises the matching Completed event. In every form the argument array must follow
 * the parameter order, and the reply array holds the int status at index 0 followed by the ref and
 * out values in declaration order. The framework finds each operation by its name string, so the
 * SOAP attributes on the blocking method govern all of its forms.
 */
namespace VaultClientNetLib.ClientService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using VaultLib;
    using System.ComponentModel;
    
    
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts ListAllBranchPoints without blocking, sending repid then points; the outcome
        /// arrives later through ListAllBranchPointsCompleted, and userState comes back with it so
        /// a handler can tell overlapping calls apart.
        /// </summary>
        public void ListAllBranchPointsAsync(int repid, VaultLib.VaultBranchPointInfo[] points, object userState) {
            // The completion delegate is built on the first async call and reused afterwards, so
            // every ListAllBranchPoints async call shares one handler instead of allocating a new
            // delegate each time.
            if ((this.ListAllBranchPointsOperationCompleted == null)) {
                this.ListAllBranchPointsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListAllBranchPointsOperationCompleted);
            }
            // InvokeAsync captures the caller's synchronization context, so the completion
            // callback is posted back there (for example to a UI thread) rather than run on a
            // network thread.
            this.InvokeAsync("ListAllBranchPoints", new object[] {
                        repid,
                        points}, this.ListAllBranchPointsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called by the framework once the async call ends; if no handler is subscribed, the
        /// result, including any error, is dropped without notice.
        /// </summary>
        private void OnListAllBranchPointsOperationCompleted(object arg) {
            if ((this.ListAllBranchPointsCompleted != null)) {
                // InvokeAsync hands this callback an InvokeCompletedEventArgs, so the cast from
                // object matches what the framework supplies.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are forwarded unchanged; the typed event
                // args give subscribers access to the unpacked result values.
                this.ListAllBranchPointsCompleted(this, new ListAllBranchPointsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The action and namespaces must match the service description exactly; with Wrapped
        /// literal style, the parameters are serialized as child elements of a single element named
        /// after the operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetObjectVersionList", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetObjectVersionList(long nObjID, long nStartVersion, ref VaultLib.VaultObjectVersionInfo[] versions, bool bGetExtendedProps) {
            // versions is a ref parameter, so its current contents go out with the request and are
            // replaced from the reply. For a typical reply, results has two entries: status at
            // index 0 and the returned array at index 1.
            object[] results = this.Invoke("GetObjectVersionList", new object[] {
                        nObjID,
                        nStartVersion,
                        versions,
                        bGetExtendedProps});
            // The array is replaced whatever the status code says, because the code assigns it
            // before returning and never looks at results[0].
            versions = ((VaultLib.VaultObjectVersionInfo[])(results[1]));
            // The status code is passed back as-is; no value is checked or turned into an
            // exception here, so callers must inspect it themselves.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends the same four values as the blocking call. versions is taken by value here because
        /// the updated array is delivered by EndGetObjectVersionList's out parameter instead.
        /// </summary>
        public System.IAsyncResult BeginGetObjectVersionList(long nObjID, long nStartVersion, VaultLib.VaultObjectVersionInfo[] versions, bool bGetExtendedProps, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetObjectVersionList", new object[] {
                        nObjID,
                        nStartVersion,
                        versions,
                        bGetExtendedProps}, callback, asyncState);
        }
        
        /// <summary>
        /// Pass the IAsyncResult returned by BeginGetObjectVersionList. EndInvoke waits if the call
        /// has not finished and rethrows any fault the call raised.
        /// </summary>
        public int EndGetObjectVersionList(System.IAsyncResult asyncResult, out VaultLib.VaultObjectVersionInfo[] versions) {
            object[] results = this.EndInvoke(asyncResult);
            // Uses the same reply layout as the blocking form: status at index 0 and the version
            // array at index 1.
            versions = ((VaultLib.VaultObjectVersionInfo[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState, so handlers cannot tell apart overlapping calls started
        /// through this overload.
        /// </summary>
        public void GetObjectVersionListAsync(long nObjID, long nStartVersion, VaultLib.VaultObjectVersionInfo[] versions, bool bGetExtendedProps) {
            this.GetObjectVersionListAsync(nObjID, nStartVersion, versions, bGetExtendedProps, null);
        }
        
        /// <summary>
        /// This is the event-based form; the updated versions array reaches subscribers through
        /// GetObjectVersionListCompleted rather than through a parameter.
        /// </summary>
        public void GetObjectVersionListAsync(long nObjID, long nStartVersion, VaultLib.VaultObjectVersionInfo[] versions, bool bGetExtendedProps, object userState) {
            // Creates the completion delegate once and keeps it in the field, so later calls reuse
            // the same handler.
            if ((this.GetObjectVersionListOperationCompleted == null)) {
                this.GetObjectVersionListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetObjectVersionListOperationCompleted);
            }
            // The argument order here must stay identical to the blocking and Begin forms, because
            // the array is matched to the parameters by position.
            this.InvokeAsync("GetObjectVersionList", new object[] {
                        nObjID,
                        nStartVersion,
                        versions,
                        bGetExtendedProps}, this.GetObjectVersionListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetObjectVersionListCompleted only when someone is subscribed; otherwise the
        /// finished call, including any error, is ignored.
        /// </summary>
        private void OnGetObjectVersionListOperationCompleted(object arg) {
            if ((this.GetObjectVersionListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the raw reply array, so the status and version array sit
                // at the same indices as in the blocking form.
                this.GetObjectVersionListCompleted(this, new GetObjectVersionListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Marked with a SOAP header attribute like the other blocking methods, so the
        /// VaultAuthValue member is serialized into the header of each request for this operation.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetUserList", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetUserList(ref VaultLib.VaultUser[] vUsers) {
            // vUsers is the only argument, and as a ref value it is sent even though the reply
            // supplies a fresh array.
            object[] results = this.Invoke("GetUserList", new object[] {
                        vUsers});
            // The user array comes from index 1 and replaces whatever the caller passed in.
            vUsers = ((VaultLib.VaultUser[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The vUsers value is sent with the request; the updated array comes back through
        /// EndGetUserList.
        /// </summary>
        public System.IAsyncResult BeginGetUserList(VaultLib.VaultUser[] vUsers, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetUserList", new object[] {
                        vUsers}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the GetUserList call started by BeginGetUserList completes, then splits the
        /// reply into status and user array.
        /// </summary>
        public int EndGetUserList(System.IAsyncResult asyncResult, out VaultLib.VaultUser[] vUsers) {
            object[] results = this.EndInvoke(asyncResult);
            vUsers = ((VaultLib.VaultUser[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState.
        /// </summary>
        public void GetUserListAsync(VaultLib.VaultUser[] vUsers) {
            this.GetUserListAsync(vUsers, null);
        }
        
        /// <summary>
        /// Event-based form; the result arrives through GetUserListCompleted.
        /// </summary>
        public void GetUserListAsync(VaultLib.VaultUser[] vUsers, object userState) {
            // The callback field is filled on first use only, so all GetUserList async calls share
            // it.
            if ((this.GetUserListOperationCompleted == null)) {
                this.GetUserListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUserListOperationCompleted);
            }
            // Wraps the single argument in an array, which is the shape InvokeAsync expects.
            this.InvokeAsync("GetUserList", new object[] {
                        vUsers}, this.GetUserListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the result when GetUserListCompleted has no subscribers.
        /// </summary>
        private void OnGetUserListOperationCompleted(object arg) {
            if ((this.GetUserListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Builds the typed event args from the framework's values without changing them.
                this.GetUserListCompleted(this, new GetUserListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as GetUserList, but nRepID is sent first to select the repository.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetShelveSetUserList", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetShelveSetUserList(int nRepID, ref VaultLib.VaultUser[] vUsers) {
            // Sends nRepID and then vUsers. Only vUsers is a ref parameter, so the reply has the
            // status at index 0 and the user array at index 1, and no repository id.
            object[] results = this.Invoke("GetShelveSetUserList", new object[] {
                        nRepID,
                        vUsers});
            // The reply's user array replaces the caller's array.
            vUsers = ((VaultLib.VaultUser[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Arguments follow the blocking method's order: nRepID first, then vUsers.
        /// </summary>
        public System.IAsyncResult BeginGetShelveSetUserList(int nRepID, VaultLib.VaultUser[] vUsers, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetShelveSetUserList", new object[] {
                        nRepID,
                        vUsers}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the same two-entry reply layout as the blocking form.
        /// </summary>
        public int EndGetShelveSetUserList(System.IAsyncResult asyncResult, out VaultLib.VaultUser[] vUsers) {
            object[] results = this.EndInvoke(asyncResult);
            vUsers = ((VaultLib.VaultUser[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState through to the full overload.
        /// </summary>
        public void GetShelveSetUserListAsync(int nRepID, VaultLib.VaultUser[] vUsers) {
            this.GetShelveSetUserListAsync(nRepID, vUsers, null);
        }
        
        /// <summary>
        /// Starts the call and returns at once; the outcome comes through
        /// GetShelveSetUserListCompleted.
        /// </summary>
        public void GetShelveSetUserListAsync(int nRepID, VaultLib.VaultUser[] vUsers, object userState) {
            // The delegate is created once and then reused for later calls.
            if ((this.GetShelveSetUserListOperationCompleted == null)) {
                this.GetShelveSetUserListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetShelveSetUserListOperationCompleted);
            }
            this.InvokeAsync("GetShelveSetUserList", new object[] {
                        nRepID,
                        vUsers}, this.GetShelveSetUserListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetShelveSetUserListCompleted only when a handler is attached.
        /// </summary>
        private void OnGetShelveSetUserListOperationCompleted(object arg) {
            if ((this.GetShelveSetUserListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetShelveSetUserListCompleted(this, new GetShelveSetUserListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Eight values are sent; three of them are ref, so all three come back in the reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetRepositoryStructure", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetRepositoryStructure(int nRepID, long nBaseRevision, long nTargetRevision, VaultLib.VaultDateTime dtLastClientSecurityCheck, ref VaultLib.VaultDateTime dtLatestServerSecurityCheck, ref long nReturnTargetRevision, ref VaultLib.VaultRepositoryDelta rd, bool bUseDBDeltaOnCacheMiss) {
            // All eight arguments go out in declaration order. The three ref values return at
            // indices 1 to 3 in the same order: the server security timestamp, the returned target
            // revision, then the repository delta.
            object[] results = this.Invoke("GetRepositoryStructure", new object[] {
                        nRepID,
                        nBaseRevision,
                        nTargetRevision,
                        dtLastClientSecurityCheck,
                        dtLatestServerSecurityCheck,
                        nReturnTargetRevision,
                        rd,
                        bUseDBDeltaOnCacheMiss});
            // Index 1 belongs to dtLatestServerSecurityCheck because it is the first ref
            // parameter. The input-only dtLastClientSecurityCheck does not appear in the reply.
            dtLatestServerSecurityCheck = ((VaultLib.VaultDateTime)(results[1]));
            // Unboxes to long; the revision actually returned may be read here instead of relying
            // on the requested nTargetRevision.
            nReturnTargetRevision = ((long)(results[2]));
            // The delta object from the reply replaces the one the caller passed in.
            rd = ((VaultLib.VaultRepositoryDelta)(results[3]));
            // The status is returned after all three ref values are written, so they are set even
            // when the status code reports a problem.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The three ref values are taken by value here and come back through the matching End
        /// method's out parameters.
        /// </summary>
        public System.IAsyncResult BeginGetRepositoryStructure(int nRepID, long nBaseRevision, long nTargetRevision, VaultLib.VaultDateTime dtLastClientSecurityCheck, VaultLib.VaultDateTime dtLatestServerSecurityCheck, long nReturnTargetRevision, VaultLib.VaultRepositoryDelta rd, bool bUseDBDeltaOnCacheMiss, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRepositoryStructure", new object[] {
                        nRepID,
                        nBaseRevision,
                        nTargetRevision,
                        dtLastClientSecurityCheck,
                        dtLatestServerSecurityCheck,
                        nReturnTargetRevision,
                        rd,
                        bUseDBDeltaOnCacheMiss}, callback, asyncState);
        }
        
        /// <summary>
        /// Uses the same four-entry layout as the blocking call: status, security timestamp, target
        /// revision and delta.
        /// </summary>
        public int EndGetRepositoryStructure(System.IAsyncResult asyncResult, out VaultLib.VaultDateTime dtLatestServerSecurityCheck, out long nReturnTargetRevision, out VaultLib.VaultRepositoryDelta rd) {
            object[] results = this.EndInvoke(asyncResult);
            dtLatestServerSecurityCheck = ((VaultLib.VaultDateTime)(results[1]));
            nReturnTargetRevision = ((long)(results[2]));
            rd = ((VaultLib.VaultRepositoryDelta)(results[3]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState through.
        /// </summary>
        public void GetRepositoryStructureAsync(int nRepID, long nBaseRevision, long nTargetRevision, VaultLib.VaultDateTime dtLastClientSecurityCheck, VaultLib.VaultDateTime dtLatestServerSecurityCheck, long nReturnTargetRevision, VaultLib.VaultRepositoryDelta rd, bool bUseDBDeltaOnCacheMiss) {
            this.GetRepositoryStructureAsync(nRepID, nBaseRevision, nTargetRevision, dtLastClientSecurityCheck, dtLatestServerSecurityCheck, nReturnTargetRevision, rd, bUseDBDeltaOnCacheMiss, null);
        }
        
        /// <summary>
        /// Event-based form with all eight arguments; subscribers read the three returned values
        /// from GetRepositoryStructureCompletedEventArgs.
        /// </summary>
        public void GetRepositoryStructureAsync(int nRepID, long nBaseRevision, long nTargetRevision, VaultLib.VaultDateTime dtLastClientSecurityCheck, VaultLib.VaultDateTime dtLatestServerSecurityCheck, long nReturnTargetRevision, VaultLib.VaultRepositoryDelta rd, bool bUseDBDeltaOnCacheMiss, object userState) {
            // The completion delegate is created once per proxy instance.
            if ((this.GetRepositoryStructureOperationCompleted == null)) {
                this.GetRepositoryStructureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRepositoryStructureOperationCompleted);
            }
            // Argument order here must stay the same as in the blocking and Begin forms.
            this.InvokeAsync("GetRepositoryStructure", new object[] {
                        nRepID,
                        nBaseRevision,
                        nTargetRevision,
                        dtLastClientSecurityCheck,
                        dtLatestServerSecurityCheck,
                        nReturnTargetRevision,
                        rd,
                        bUseDBDeltaOnCacheMiss}, this.GetRepositoryStructureOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetRepositoryStructureCompleted only when a handler is attached.
        /// </summary>
        private void OnGetRepositoryStructureOperationCompleted(object arg) {
            if ((this.GetRepositoryStructureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRepositoryStructureCompleted(this, new GetRepositoryStructureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Six values are sent; only vfTreeBranchDelta is ref, so the reply has two entries.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetFolderStructure", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetFolderStructure(int nRepID, string strItemPath, long nObjID, long nObjVersion, bool bWithCurrentName, ref VaultLib.VaultFolderDelta vfTreeBranchDelta) {
            // The item path and object id/version both go out as given; this code applies no rule
            // about which one the server uses.
            object[] results = this.Invoke("GetFolderStructure", new object[] {
                        nRepID,
                        strItemPath,
                        nObjID,
                        nObjVersion,
                        bWithCurrentName,
                        vfTreeBranchDelta});
            // Although vfTreeBranchDelta is the sixth argument, it is at index 1 of the reply,
            // since only ref and out values come back after the status.
            vfTreeBranchDelta = ((VaultLib.VaultFolderDelta)(results[1]));
            // Returns the status without checking it.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// vfTreeBranchDelta is sent by value; the updated delta comes back through
        /// EndGetFolderStructure.
        /// </summary>
        public System.IAsyncResult BeginGetFolderStructure(int nRepID, string strItemPath, long nObjID, long nObjVersion, bool bWithCurrentName, VaultLib.VaultFolderDelta vfTreeBranchDelta, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetFolderStructure", new object[] {
                        nRepID,
                        strItemPath,
                        nObjID,
                        nObjVersion,
                        bWithCurrentName,
                        vfTreeBranchDelta}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the two-entry reply: status and folder delta.
        /// </summary>
        public int EndGetFolderStructure(System.IAsyncResult asyncResult, out VaultLib.VaultFolderDelta vfTreeBranchDelta) {
            object[] results = this.EndInvoke(asyncResult);
            vfTreeBranchDelta = ((VaultLib.VaultFolderDelta)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Overload with a null userState.
        /// </summary>
        public void GetFolderStructureAsync(int nRepID, string strItemPath, long nObjID, long nObjVersion, bool bWithCurrentName, VaultLib.VaultFolderDelta vfTreeBranchDelta) {
            this.GetFolderStructureAsync(nRepID, strItemPath, nObjID, nObjVersion, bWithCurrentName, vfTreeBranchDelta, null);
        }
        
        /// <summary>
        /// Starts the call without blocking; the outcome is reported through
        /// GetFolderStructureCompleted.
        /// </summary>
        public void GetFolderStructureAsync(int nRepID, string strItemPath, long nObjID, long nObjVersion, bool bWithCurrentName, VaultLib.VaultFolderDelta vfTreeBranchDelta, object userState) {
            // Lazily created and then reused, like the other completion delegates.
            if ((this.GetFolderStructureOperationCompleted == null)) {
                this.GetFolderStructureOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetFolderStructureOperationCompleted);
            }
            this.InvokeAsync("GetFolderStructure", new object[] {
                        nRepID,
                        strItemPath,
                        nObjID,
                        nObjVersion,
                        bWithCurrentName,
                        vfTreeBranchDelta}, this.GetFolderStructureOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetFolderStructureCompleted only when a handler is attached.
        /// </summary>
        private void OnGetFolderStructureOperationCompleted(object arg) {
            if ((this.GetFolderStructureCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetFolderStructureCompleted(this, new GetFolderStructureCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This method mixes two ref and three out parameters; only the ref values are sent, while
        /// all five come back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetCheckOutListChanges", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int GetCheckOutListChanges(int nRepID, ref long nCheckoutListRevision, ref VaultLib.VaultDateTime dtLastLockDate, out bool bRefreshList, out VaultLib.VaultCheckOutItem[] coList, out VaultLib.VaultCheckOutRelease[] coRelList) {
            // Only three values are sent, because out parameters are never transmitted. The reply
            // holds six entries: status, then revision, lock date, refresh flag, checkout list and
            // release list.
            object[] results = this.Invoke("GetCheckOutListChanges", new object[] {
                        nRepID,
                        nCheckoutListRevision,
                        dtLastLockDate});
            // The revision and lock date come back through the same ref variables, so the updated
            // values can be passed straight into the next call.
            nCheckoutListRevision = ((long)(results[1]));
            dtLastLockDate = ((VaultLib.VaultDateTime)(results[2]));
            // Unboxes the refresh flag at index 3, the first of the three out values.
            bRefreshList = ((bool)(results[3]));
            coList = ((VaultLib.VaultCheckOutItem[])(results[4]));
            // The release list is the last entry, at index 5.
            coRelList = ((VaultLib.VaultCheckOutRelease[])(results[5]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The Begin form takes only the three input values and no out slots, which matches what is
        /// actually sent.
        /// </summary>
        public System.IAsyncResult BeginGetCheckOutListChanges(int nRepID, long nCheckoutListRevision, VaultLib.VaultDateTime dtLastLockDate, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetCheckOutListChanges", new object[] {
                        nRepID,
                        nCheckoutListRevision,
                        dtLastLockDate}, callback, asyncState);
        }
        
        /// <summary>
        /// The two ref values from the blocking form become out parameters here, and the reply is
        /// read at the same five positions.
        /// </summary>
        public int EndGetCheckOutListChanges(System.IAsyncResult asyncResult, out long nCheckoutListRevision, out VaultLib.VaultDateTime dtLastLockDate, out bool bRefreshList, out VaultLib.VaultCheckOutItem[] coList, out VaultLib.VaultCheckOutRelease[] coRelList) {
            object[] results = this.EndInvoke(asyncResult);
            nCheckoutListRevision = ((long)(results[1]));
            dtLastLockDate = ((VaultLib.VaultDateTime)(results[2]));
            bRefreshList = ((bool)(results[3]));
            coList = ((VaultLib.VaultCheckOutItem[])(results[4]));
            coRelList = ((VaultLib.VaultCheckOutRelease[])(results[5]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState through.
        /// </summary>
        public void GetCheckOutListChangesAsync(int nRepID, long nCheckoutListRevision, VaultLib.VaultDateTime dtLastLockDate) {
            this.GetCheckOutListChangesAsync(nRepID, nCheckoutListRevision, dtLastLockDate, null);
        }
        
        /// <summary>
        /// Event-based form; the returned lists and flag reach subscribers through
        /// GetCheckOutListChangesCompleted.
        /// </summary>
        public void GetCheckOutListChangesAsync(int nRepID, long nCheckoutListRevision, VaultLib.VaultDateTime dtLastLockDate, object userState) {
            // The delegate field is filled on the first call only.
            if ((this.GetCheckOutListChangesOperationCompleted == null)) {
                this.GetCheckOutListChangesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCheckOutListChangesOperationCompleted);
            }
            this.InvokeAsync("GetCheckOutListChanges", new object[] {
                        nRepID,
                        nCheckoutListRevision,
                        dtLastLockDate}, this.GetCheckOutListChangesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetCheckOutListChangesCompleted only when a handler is attached.
        /// </summary>
        private void OnGetCheckOutListChangesOperationCompleted(object arg) {
            if ((this.GetCheckOutListChangesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCheckOutListChangesCompleted(this, new GetCheckOutListChangesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// This is the blocking call for the BeginTx operation itself, not an async starter; its
        /// asynchronous starter is BeginBeginTx.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginTx", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int BeginTx(int nRepID, string strComment, ref VaultLib.VaultRequestItem[] requests, out string strTxID) {
            // Sends the repository id, comment and request array. strTxID is out, so it is not
            // sent. The reply holds status, the updated requests and the transaction id string.
            object[] results = this.Invoke("BeginTx", new object[] {
                        nRepID,
                        strComment,
                        requests});
            // The request array from the reply replaces the caller's array, so any per-item data
            // the server fills in ends up in the caller's variable.
            requests = ((VaultLib.VaultRequestItem[])(results[1]));
            // Casts index 2 to string; this code does not check it for null or empty.
            strTxID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The doubled name follows the Begin prefix added to the operation name BeginTx.
        /// </summary>
        public System.IAsyncResult BeginBeginTx(int nRepID, string strComment, VaultLib.VaultRequestItem[] requests, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BeginTx", new object[] {
                        nRepID,
                        strComment,
                        requests}, callback, asyncState);
        }
        
        /// <summary>
        /// Takes the IAsyncResult from BeginBeginTx and returns the same three values as the
        /// blocking form.
        /// </summary>
        public int EndBeginTx(System.IAsyncResult asyncResult, out VaultLib.VaultRequestItem[] requests, out string strTxID) {
            object[] results = this.EndInvoke(asyncResult);
            requests = ((VaultLib.VaultRequestItem[])(results[1]));
            strTxID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState through.
        /// </summary>
        public void BeginTxAsync(int nRepID, string strComment, VaultLib.VaultRequestItem[] requests) {
            this.BeginTxAsync(nRepID, strComment, requests, null);
        }
        
        /// <summary>
        /// Event-based form; the transaction id reaches subscribers through BeginTxCompleted.
        /// </summary>
        public void BeginTxAsync(int nRepID, string strComment, VaultLib.VaultRequestItem[] requests, object userState) {
            // The delegate is created once and then reused.
            if ((this.BeginTxOperationCompleted == null)) {
                this.BeginTxOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginTxOperationCompleted);
            }
            this.InvokeAsync("BeginTx", new object[] {
                        nRepID,
                        strComment,
                        requests}, this.BeginTxOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises BeginTxCompleted only when a handler is attached.
        /// </summary>
        private void OnBeginTxOperationCompleted(object arg) {
            if ((this.BeginTxCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BeginTxCompleted(this, new BeginTxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a transaction id and an action code. All three of the other values are out, so
        /// none of them is sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/EndTx", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int EndTx(string strTxID, int nTxAction, out VaultLib.VaultDateTime dtTxBegin, out long nNewRevision, out VaultLib.VaultResponseItem[] responses) {
            // Only the two inputs are sent. The reply layout is status, then the begin timestamp,
            // the new revision and the response items.
            object[] results = this.Invoke("EndTx", new object[] {
                        strTxID,
                        nTxAction});
            dtTxBegin = ((VaultLib.VaultDateTime)(results[1]));
            // Unboxes the revision at index 2 as a long.
            nNewRevision = ((long)(results[2]));
            // The response item array is the last entry, at index 3.
            responses = ((VaultLib.VaultResponseItem[])(results[3]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Like BeginBeginTx, the name is the Begin prefix added to the operation name EndTx.
        /// </summary>
        public System.IAsyncResult BeginEndTx(string strTxID, int nTxAction, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EndTx", new object[] {
                        strTxID,
                        nTxAction}, callback, asyncState);
        }
        
        /// <summary>
        /// Completes a call started by BeginEndTx and reads the same four-entry layout.
        /// </summary>
        public int EndEndTx(System.IAsyncResult asyncResult, out VaultLib.VaultDateTime dtTxBegin, out long nNewRevision, out VaultLib.VaultResponseItem[] responses) {
            object[] results = this.EndInvoke(asyncResult);
            dtTxBegin = ((VaultLib.VaultDateTime)(results[1]));
            nNewRevision = ((long)(results[2]));
            responses = ((VaultLib.VaultResponseItem[])(results[3]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState through.
        /// </summary>
        public void EndTxAsync(string strTxID, int nTxAction) {
            this.EndTxAsync(strTxID, nTxAction, null);
        }
        
        /// <summary>
        /// Event-based form; the revision and responses reach subscribers through EndTxCompleted.
        /// </summary>
        public void EndTxAsync(string strTxID, int nTxAction, object userState) {
            // The completion delegate is created once.
            if ((this.EndTxOperationCompleted == null)) {
                this.EndTxOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEndTxOperationCompleted);
            }
            this.InvokeAsync("EndTx", new object[] {
                        strTxID,
                        nTxAction}, this.EndTxOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises EndTxCompleted only when a handler is attached.
        /// </summary>
        private void OnEndTxOperationCompleted(object arg) {
            if ((this.EndTxCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EndTxCompleted(this, new EndTxCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The label item is ref, so it is sent and replaced from the reply; nRepID and nTxUserID
        /// are input only.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AddLabelImport", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int AddLabelImport(int nRepID, ref VaultLib.VaultLabelItem vLabel, int nTxUserID) {
            // The arguments are sent in declaration order. In the reply, vLabel sits at index 1
            // even though it is the second argument, because nRepID is not echoed back.
            object[] results = this.Invoke("AddLabelImport", new object[] {
                        nRepID,
                        vLabel,
                        nTxUserID});
            // The caller's label reference is replaced with the one from the reply.
            vLabel = ((VaultLib.VaultLabelItem)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// vLabel is sent by value; the updated label comes back through EndAddLabelImport.
        /// </summary>
        public System.IAsyncResult BeginAddLabelImport(int nRepID, VaultLib.VaultLabelItem vLabel, int nTxUserID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddLabelImport", new object[] {
                        nRepID,
                        vLabel,
                        nTxUserID}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads the two-entry reply: status and label.
        /// </summary>
        public int EndAddLabelImport(System.IAsyncResult asyncResult, out VaultLib.VaultLabelItem vLabel) {
            object[] results = this.EndInvoke(asyncResult);
            vLabel = ((VaultLib.VaultLabelItem)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes a null userState through.
        /// </summary>
        public void AddLabelImportAsync(int nRepID, VaultLib.VaultLabelItem vLabel, int nTxUserID) {
            this.AddLabelImportAsync(nRepID, vLabel, nTxUserID, null);
        }
        
        /// <summary>
        /// Event-based form; the updated label reaches subscribers through AddLabelImportCompleted.
        /// </summary>
        public void AddLabelImportAsync(int nRepID, VaultLib.VaultLabelItem vLabel, int nTxUserID, object userState) {
            // The delegate is created once per proxy instance and then reused.
            if ((this.AddLabelImportOperationCompleted == null)) {
                this.AddLabelImportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddLabelImportOperationCompleted);
            }
            this.InvokeAsync("AddLabelImport", new object[] {
                        nRepID,
                        vLabel,
                        nTxUserID}, this.AddLabelImportOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddLabelImportCompleted only when a handler is attached.
        /// </summary>
        private void OnAddLabelImportOperationCompleted(object arg) {
            if ((this.AddLabelImportCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddLabelImportCompleted(this, new AddLabelImportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// There are no ref or out parameters, so the reply carries only the status code.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/UpdateLabelComment", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int UpdateLabelComment(int nRepID, long nLabelID, string newComment) {
            // Three input values are sent, and the reply array holds a single entry.
            object[] results = this.Invoke("UpdateLabelComment", new object[] {
                        nRepID,
                        nLabelID,
                        newComment});
            // The status at index 0 is the only result, and it is returned without any check.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Sends the same three values as the blocking form.
        /// </summary>
        public System.IAsyncResult BeginUpdateLabelComment(int nRepID, long nLabelID, string newComment, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UpdateLabelComment", new object[] {
                        nRepID,
                        nLabelID,
                        newComment}, callback, asyncState);
        }
        
        /// <summary>
        /// Must receive the IAsyncResult from BeginUpdateLabelComment; EndInvoke rethrows any fault
        /// from the call.
        /// </summary>
        public int EndUpdateLabelComment(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            // As in the blocking form, the only value returned is the status at index 0.
            return ((int)(results[0]));
        }
    }
}
