/*
 * Provides a SOAP client for the admin service's version, login, directory-check, logout and
 * repository operations. Each operation comes in three calling styles on the
 * SoapHttpClientProtocol base: a blocking call through Invoke, a Begin/End pair through
 * BeginInvoke and EndInvoke, and an event-based Async overload through InvokeAsync that reports
 * back via an On...OperationCompleted method and a ...Completed event. Every style packs its
 * arguments into an object array in wire order and reads a results array whose first element is
 * the return value, followed by any ref values. GetVersionInfo and Login declare no VaultAuthValue
 * header, while CheckDirectory, Logout and the repository calls do, so those calls send whatever
 * the VaultAuthValue member holds at the moment of the call.
 */
namespace VaultClientNetLib.AdminService
{
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    using VaultLib;

    public partial class VaultAdminService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetRepositoryDeltaForFolderExportCompletedEventHandler GetRepositoryDeltaForFolderExportCompleted {
            // Adding a handler combines it into getRepositoryDeltaForFolderExportCompleted, and removing one takes it out again. The event
            // has no other storage.
            add { this.getRepositoryDeltaForFolderExportCompleted += value; }
            remove { this.getRepositoryDeltaForFolderExportCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetLabelPromotionsForFolderExportCompletedEventHandler GetLabelPromotionsForFolderExportCompleted {
            // Same pattern, using getLabelPromotionsForFolderExportCompleted.
            add { this.getLabelPromotionsForFolderExportCompleted += value; }
            remove { this.getLabelPromotionsForFolderExportCompleted -= value; }
        }
        
        /// <remarks/>
        public event BeginLabelQueryForFolderExportCompletedEventHandler BeginLabelQueryForFolderExportCompleted {
            add { this.beginLabelQueryForFolderExportCompleted += value; }
            remove { this.beginLabelQueryForFolderExportCompleted -= value; }
        }
        
        /// <remarks/>
        public event PromoteLabelItemsForFolderImportCompletedEventHandler PromoteLabelItemsForFolderImportCompleted {
            add { this.promoteLabelItemsForFolderImportCompleted += value; }
            // Removing a handler that was never added leaves the delegate unchanged, because
            // delegate subtraction of an absent target is a no-op.
            remove { this.promoteLabelItemsForFolderImportCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetInfoForIndirectFoldersExportCompletedEventHandler GetInfoForIndirectFoldersExportCompleted {
            add { this.getInfoForIndirectFoldersExportCompleted += value; }
            remove { this.getInfoForIndirectFoldersExportCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetParentPathsFromFolderEntriesByObjVerIDCompletedEventHandler GetParentPathsFromFolderEntriesByObjVerIDCompleted {
            add { this.getParentPathsFromFolderEntriesByObjVerIDCompleted += value; }
            remove { this.getParentPathsFromFolderEntriesByObjVerIDCompleted -= value; }
        }
        
        /// <remarks/>
        public event GetTxItemDetailForFolderExportCompletedEventHandler GetTxItemDetailForFolderExportCompleted {
            add { this.getTxItemDetailForFolderExportCompleted += value; }
            remove { this.getTxItemDetailForFolderExportCompleted -= value; }
        }
        
        /// <remarks/>
        public event AddIntegrationCompletedEventHandler AddIntegrationCompleted {
            // The integration events use addIntegrationCompleted, editIntegrationCompleted and deleteIntegrationCompleted. The completion code shown never reads any
            // of these fields.
            add { this.addIntegrationCompleted += value; }
            remove { this.addIntegrationCompleted -= value; }
        }
        
        /// <remarks/>
        public event EditIntegrationCompletedEventHandler EditIntegrationCompleted {
            add { this.editIntegrationCompleted += value; }
            remove { this.editIntegrationCompleted -= value; }
        }
        
        /// <remarks/>
        public event DeleteIntegrationCompletedEventHandler DeleteIntegrationCompleted {
            add { this.deleteIntegrationCompleted += value; }
            remove { this.deleteIntegrationCompleted -= value; }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetVersionInfo", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public void GetVersionInfo(ref VaultServiceVersionBase vsv) {
            // Invoke serializes vsv as the only request parameter and blocks until the response
            // arrives. A SOAP fault from the server surfaces as a SoapException instead of a
            // result.
            object[] results = this.Invoke("GetVersionInfo", new object[] {
                        vsv});
            // GetVersionInfo has no return value, so the updated ref argument sits at index 0
            // rather than index 1 as in Login or GetRepositories. The cast throws
            // InvalidCastException if the reply deserializes to an unrelated type.
            vsv = ((VaultServiceVersionBase)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetVersionInfo(VaultServiceVersionBase vsv, System.AsyncCallback callback, object asyncState) {
            // vsv is sent by value here, so the server's copy reaches the caller only through
            // EndGetVersionInfo.
            return this.BeginInvoke("GetVersionInfo", new object[] {
                        vsv}, callback, asyncState);
        }
        
        /// <remarks/>
        public void EndGetVersionInfo(System.IAsyncResult asyncResult, out VaultServiceVersionBase vsv) {
            // EndInvoke blocks until the call started by BeginGetVersionInfo finishes and rethrows
            // any fault from it, so asyncResult must be the exact object that the Begin method
            // returned.
            object[] results = this.EndInvoke(asyncResult);
            vsv = ((VaultServiceVersionBase)(results[0]));
        }
        
        /// <remarks/>
        public void GetVersionInfoAsync(VaultServiceVersionBase vsv) {
            // Forwards with a null userState, so the completed event reports UserState as null and
            // cannot tell concurrent GetVersionInfo calls apart by state.
            this.GetVersionInfoAsync(vsv, null);
        }
        
        /// <remarks/>
        public void GetVersionInfoAsync(VaultServiceVersionBase vsv, object userState) {
            // The callback delegate is built on the first async call and then reused by every
            // later one on this instance, so repeated calls do not allocate a new delegate.
            if ((this.GetVersionInfoOperationCompleted == null)) {
                this.GetVersionInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetVersionInfoOperationCompleted);
            }
            // InvokeAsync returns at once. When the call ends, the base class posts the callback
            // to the synchronization context captured here, so a call started on a UI thread
            // raises its event on that thread. A non-null userState must differ from those of
            // calls still pending on this instance.
            this.InvokeAsync("GetVersionInfo", new object[] {
                        vsv}, this.GetVersionInfoOperationCompleted, userState);
        }
        
        private void OnGetVersionInfoOperationCompleted(object arg) {
            // If nothing has subscribed to GetVersionInfoCompleted, the outcome, including any
            // error, is dropped without notice.
            if ((this.GetVersionInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The raw results array, the exception, the cancel flag and the caller's state are
                // passed to the event args unchanged; this method does no unpacking of its own.
                this.GetVersionInfoCompleted(this, new GetVersionInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/Login", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Login(string strHostname, bool bUseFullFiles, string username, string strEncryptedPassword, string strRMKey, ref string strAuthToken) {
            // The array order must match the service's parameter order: host name, full-files
            // flag, user name, password string, the key string and the current token value.
            // Swapping two strings would still compile but would fill the wrong wire parameters.
            object[] results = this.Invoke("Login", new object[] {
                        strHostname,
                        bUseFullFiles,
                        username,
                        strEncryptedPassword,
                        strRMKey,
                        strAuthToken});
            // The int return comes first in results and the ref token second. For example, a reply
            // of {0, "abc"} sets strAuthToken to "abc" and returns 0. A null token in the reply
            // gives a null string rather than an exception, because a cast to string accepts null.
            strAuthToken = ((string)(results[1]));
            // Unboxing requires results[0] to be a boxed int; a null or non-int value throws here.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogin(string strHostname, bool bUseFullFiles, string username, string strEncryptedPassword, string strRMKey, string strAuthToken, System.AsyncCallback callback, object asyncState) {
            // The token is sent as a plain value; the updated token is read back only by EndLogin
            // through its out parameter.
            return this.BeginInvoke("Login", new object[] {
                        strHostname,
                        bUseFullFiles,
                        username,
                        strEncryptedPassword,
                        strRMKey,
                        strAuthToken}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndLogin(System.IAsyncResult asyncResult, out string strAuthToken) {
            object[] results = this.EndInvoke(asyncResult);
            // Uses the same layout as the blocking Login: token at index 1, return code at index
            // 0.
            strAuthToken = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void LoginAsync(string strHostname, bool bUseFullFiles, string username, string strEncryptedPassword, string strRMKey, string strAuthToken) {
            // Forwards with a null userState, so LoginCompleted handlers see null in UserState.
            this.LoginAsync(strHostname, bUseFullFiles, username, strEncryptedPassword, strRMKey, strAuthToken, null);
        }
        
        /// <remarks/>
        public void LoginAsync(string strHostname, bool bUseFullFiles, string username, string strEncryptedPassword, string strRMKey, string strAuthToken, object userState) {
            // The delegate is created once and then shared by every LoginAsync call on this
            // instance.
            if ((this.LoginOperationCompleted == null)) {
                this.LoginOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoginOperationCompleted);
            }
            // The token goes out by value, so the new token is available only from the
            // LoginCompleted event args and not from any variable the caller passed in.
            this.InvokeAsync("Login", new object[] {
                        strHostname,
                        bUseFullFiles,
                        username,
                        strEncryptedPassword,
                        strRMKey,
                        strAuthToken}, this.LoginOperationCompleted, userState);
        }
        
        private void OnLoginOperationCompleted(object arg) {
            // With no subscriber, the login result and any fault are discarded.
            if ((this.LoginCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoginCompleted(this, new LoginCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/CheckDirectory", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CheckDirectory(string strPath, bool bCreateIfNotPresent) {
            // The VaultAuthValue header attribute makes the base class attach the value held in
            // the member of that name, so it should already hold the intended value when this
            // runs. bCreateIfNotPresent is sent as given; whether anything gets created is decided
            // by the server.
            object[] results = this.Invoke("CheckDirectory", new object[] {
                        strPath,
                        bCreateIfNotPresent});
            // Unboxes the boolean reply; a missing or non-boolean value throws at this cast.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginCheckDirectory(string strPath, bool bCreateIfNotPresent, System.AsyncCallback callback, object asyncState) {
            // The same header rule applies: the VaultAuthValue value at the moment Begin runs is
            // the one sent.
            return this.BeginInvoke("CheckDirectory", new object[] {
                        strPath,
                        bCreateIfNotPresent}, callback, asyncState);
        }
        
        /// <remarks/>
        public bool EndCheckDirectory(System.IAsyncResult asyncResult) {
            // Rethrows any fault from the call that BeginCheckDirectory started and blocks until
            // that call has finished.
            object[] results = this.EndInvoke(asyncResult);
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void CheckDirectoryAsync(string strPath, bool bCreateIfNotPresent) {
            // Forwards with a null userState.
            this.CheckDirectoryAsync(strPath, bCreateIfNotPresent, null);
        }
        
        /// <remarks/>
        public void CheckDirectoryAsync(string strPath, bool bCreateIfNotPresent, object userState) {
            // The delegate is built lazily once and reused by later CheckDirectoryAsync calls.
            if ((this.CheckDirectoryOperationCompleted == null)) {
                this.CheckDirectoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckDirectoryOperationCompleted);
            }
            this.InvokeAsync("CheckDirectory", new object[] {
                        strPath,
                        bCreateIfNotPresent}, this.CheckDirectoryOperationCompleted, userState);
        }
        
        private void OnCheckDirectoryOperationCompleted(object arg) {
            if ((this.CheckDirectoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Event args receive the raw results; the bool is not unpacked in this method.
                this.CheckDirectoryCompleted(this, new CheckDirectoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/Logout", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Logout() {
            // Logout has no parameters, so an empty array is sent, and the only caller-supplied
            // data on the wire is the VaultAuthValue header.
            object[] results = this.Invoke("Logout", new object[0]);
            // results[0] carries the int status, and the response holds nothing else that this
            // method reads.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginLogout(System.AsyncCallback callback, object asyncState) {
            // The empty argument array matches the blocking form; callback and asyncState go only
            // to the base class.
            return this.BeginInvoke("Logout", new object[0], callback, asyncState);
        }
        
        /// <remarks/>
        public int EndLogout(System.IAsyncResult asyncResult) {
            // Must receive the IAsyncResult from BeginLogout; it blocks until completion and
            // rethrows any fault.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void LogoutAsync() {
            // Forwards with a null userState, so handlers cannot tell overlapping logout calls
            // apart by state.
            this.LogoutAsync(null);
        }
        
        /// <remarks/>
        public void LogoutAsync(object userState) {
            if ((this.LogoutOperationCompleted == null)) {
                // Created on the first LogoutAsync call and kept for later ones.
                this.LogoutOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLogoutOperationCompleted);
            }
            this.InvokeAsync("Logout", new object[0], this.LogoutOperationCompleted, userState);
        }
        
        private void OnLogoutOperationCompleted(object arg) {
            // Without a LogoutCompleted subscriber, the status code and any error are silently
            // lost.
            if ((this.LogoutCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LogoutCompleted(this, new LogoutCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetRepositories", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetRepositories(ref VaultRepositoryInfo[] reps) {
            // The array passed in is sent as request data and then replaced by the server's array,
            // so the caller's original array object is not filled in place.
            object[] results = this.Invoke("GetRepositories", new object[] {
                        reps});
            // results[1] holds the repository list and results[0] the status code. A null
            // results[1] simply yields a null reps, since array casts accept null, unlike the int
            // unboxing on the next line.
            reps = ((VaultRepositoryInfo[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRepositories(VaultRepositoryInfo[] reps, System.AsyncCallback callback, object asyncState) {
            // reps is sent by value; the server's list comes back only through EndGetRepositories.
            return this.BeginInvoke("GetRepositories", new object[] {
                        reps}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetRepositories(System.IAsyncResult asyncResult, out VaultRepositoryInfo[] reps) {
            object[] results = this.EndInvoke(asyncResult);
            // Same index layout as the blocking call: list at 1, status at 0.
            reps = ((VaultRepositoryInfo[])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetRepositoriesAsync(VaultRepositoryInfo[] reps) {
            // Forwards with a null userState.
            this.GetRepositoriesAsync(reps, null);
        }
        
        /// <remarks/>
        public void GetRepositoriesAsync(VaultRepositoryInfo[] reps, object userState) {
            if ((this.GetRepositoriesOperationCompleted == null)) {
                // The delegate is built lazily once and then shared by every GetRepositoriesAsync
                // call.
                this.GetRepositoriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRepositoriesOperationCompleted);
            }
            this.InvokeAsync("GetRepositories", new object[] {
                        reps}, this.GetRepositoriesOperationCompleted, userState);
        }
        
        private void OnGetRepositoriesOperationCompleted(object arg) {
            // With no subscriber, the repository list and any fault are dropped.
            if ((this.GetRepositoriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRepositoriesCompleted(this, new GetRepositoriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetRepositoryProperties", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetRepositoryProperties(int nRepID, ref VaultRepositoryInfo vrInfo) {
            // nRepID and vrInfo are sent in that order; vrInfo is then replaced by the server's
            // copy rather than updated in place.
            object[] results = this.Invoke("GetRepositoryProperties", new object[] {
                        nRepID,
                        vrInfo});
            // The ref value is at index 1 and the int status at index 0, matching GetRepositories.
            vrInfo = ((VaultRepositoryInfo)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetRepositoryProperties(int nRepID, VaultRepositoryInfo vrInfo, System.AsyncCallback callback, object asyncState) {
            // vrInfo is sent by value; the updated object is read only in
            // EndGetRepositoryProperties.
            return this.BeginInvoke("GetRepositoryProperties", new object[] {
                        nRepID,
                        vrInfo}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndGetRepositoryProperties(System.IAsyncResult asyncResult, out VaultRepositoryInfo vrInfo) {
            object[] results = this.EndInvoke(asyncResult);
            // asyncResult must come from BeginGetRepositoryProperties, because EndInvoke matches
            // it to that pending call.
            vrInfo = ((VaultRepositoryInfo)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void GetRepositoryPropertiesAsync(int nRepID, VaultRepositoryInfo vrInfo) {
            // Forwards with a null userState.
            this.GetRepositoryPropertiesAsync(nRepID, vrInfo, null);
        }
        
        /// <remarks/>
        public void GetRepositoryPropertiesAsync(int nRepID, VaultRepositoryInfo vrInfo, object userState) {
            if ((this.GetRepositoryPropertiesOperationCompleted == null)) {
                // Created once and reused by every later GetRepositoryPropertiesAsync call on this
                // client.
                this.GetRepositoryPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRepositoryPropertiesOperationCompleted);
            }
            this.InvokeAsync("GetRepositoryProperties", new object[] {
                        nRepID,
                        vrInfo}, this.GetRepositoryPropertiesOperationCompleted, userState);
        }
        
        private void OnGetRepositoryPropertiesOperationCompleted(object arg) {
            // No subscriber means the properties and any error are discarded.
            if ((this.GetRepositoryPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetRepositoryPropertiesCompleted(this, new GetRepositoryPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AddRepository", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int AddRepository(string strRepName, bool bSecEnabled) {
            // Only the name and the security flag are sent; there is no ref value, so the int
            // status is the only output.
            object[] results = this.Invoke("AddRepository", new object[] {
                        strRepName,
                        bSecEnabled});
            // A non-int or missing status throws here when it is unboxed.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginAddRepository(string strRepName, bool bSecEnabled, System.AsyncCallback callback, object asyncState) {
            // The argument order must match the blocking call: name, then flag.
            return this.BeginInvoke("AddRepository", new object[] {
                        strRepName,
                        bSecEnabled}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndAddRepository(System.IAsyncResult asyncResult) {
            // Reads only index 0, since AddRepository returns nothing else.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void AddRepositoryAsync(string strRepName, bool bSecEnabled) {
            // Forwards with a null userState.
            this.AddRepositoryAsync(strRepName, bSecEnabled, null);
        }
        
        /// <remarks/>
        public void AddRepositoryAsync(string strRepName, bool bSecEnabled, object userState) {
            if ((this.AddRepositoryOperationCompleted == null)) {
                // The delegate is built once and reused by later AddRepositoryAsync calls.
                this.AddRepositoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddRepositoryOperationCompleted);
            }
            this.InvokeAsync("AddRepository", new object[] {
                        strRepName,
                        bSecEnabled}, this.AddRepositoryOperationCompleted, userState);
        }
        
        private void OnAddRepositoryOperationCompleted(object arg) {
            // With no subscriber to AddRepositoryCompleted, the status and any fault are lost.
            if ((this.AddRepositoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddRepositoryCompleted(this, new AddRepositoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/EditRepository", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        public int EditRepository(int nRepID, string strRepNameChange, bool bChangeFolderSecurity) {
            // Three values go out in wire order: repository id, new name and folder-security flag.
            // Swapping the int and the bool would not compile, but the order of the array elements
            // themselves is not checked.
            object[] results = this.Invoke("EditRepository", new object[] {
                        nRepID,
                        strRepNameChange,
                        bChangeFolderSecurity});
            // The reply carries only the int status, at index 0.
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginEditRepository(int nRepID, string strRepNameChange, bool bChangeFolderSecurity, System.AsyncCallback callback, object asyncState) {
            // Same parameter order as the blocking EditRepository.
            return this.BeginInvoke("EditRepository", new object[] {
                        nRepID,
                        strRepNameChange,
                        bChangeFolderSecurity}, callback, asyncState);
        }
        
        /// <remarks/>
        public int EndEditRepository(System.IAsyncResult asyncResult) {
            // Blocks until the call from BeginEditRepository ends and rethrows any fault before
            // the status is read.
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void EditRepositoryAsync(int nRepID, string strRepNameChange, bool bChangeFolderSecurity) {
            // Forwards with a null userState, so the completed event reports UserState as null.
            this.EditRepositoryAsync(nRepID, strRepNameChange, bChangeFolderSecurity, null);
        }
    }
}
