#pragma warning disable 1591

namespace VaultClientNetLib.ClientService {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using VaultLib;
    
    
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Any change to this attribute's action URI or namespaces must match the server's contract
        /// exactly, or the request is not routed to the operation. The SoapHeader attribute sends
        /// the VaultAuthValue member as a header, so it must be set before any call on this proxy.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetTransactionDetail", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetTransactionDetail(int nRepID, long nTxID, out VaultLib.VaultDateTime dtTxBegin, out VaultLib.VaultDateTime dtTxEnd, out int nUserID, out string strLogin, out string strChangeSetComment, out VaultLib.VaultTxDetailHistoryItem[] vtdhiItems) {
            // Invoke blocks until the response is read. The SOAP action and the wrapped, literal
            // encoding come from the attributes on this method. The argument array must follow the
            // parameter order of this signature, or the serializer maps values to the wrong
            // elements.
            object[] results = this.Invoke("GetTransactionDetail", new object[] {
                        nRepID,
                        nTxID});
            // The result array holds the return value at index 0, then the out and ref values in
            // the order they are declared, so index 1 is dtTxBegin. Reordering the parameters
            // without renumbering these indexes silently swaps values of the same type.
            dtTxBegin = ((VaultLib.VaultDateTime)(results[1]));
            dtTxEnd = ((VaultLib.VaultDateTime)(results[2]));
            // Unboxing to int throws if the slot is null or holds another type. The string and
            // array casts below accept null.
            nUserID = ((int)(results[3]));
            strLogin = ((string)(results[4]));
            strChangeSetComment = ((string)(results[5]));
            // If the history array slot is null, vtdhiItems ends up null rather than empty, so
            // code that loops over it has to check it first.
            vtdhiItems = ((VaultLib.VaultTxDetailHistoryItem[])(results[6]));
            // The int return value is passed through to the caller unchanged. Nothing in this
            // method checks it or acts on it.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The Begin form takes only the inbound parameters. The out values are recovered in
        /// EndGetTransactionDetail from the same result layout as the blocking call.
        /// </summary>
        public System.IAsyncResult BeginGetTransactionDetail(int nRepID, long nTxID, System.AsyncCallback callback, object asyncState) {
            // BeginInvoke starts the request and returns at once. The callback fires when the
            // response has arrived, and asyncState comes back through the AsyncState property of
            // the returned IAsyncResult. Each Begin call needs one matching End call to collect
            // the return code or the error.
            return this.BeginInvoke("GetTransactionDetail", new object[] {
                        nRepID,
                        nTxID}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call behind asyncResult has finished, then yields the same return code
        /// and out values as the blocking GetTransactionDetail.
        /// </summary>
        public int EndGetTransactionDetail(System.IAsyncResult asyncResult, out VaultLib.VaultDateTime dtTxBegin, out VaultLib.VaultDateTime dtTxEnd, out int nUserID, out string strLogin, out string strChangeSetComment, out VaultLib.VaultTxDetailHistoryItem[] vtdhiItems) {
            // EndInvoke rethrows any fault or transport error raised during the call. It must get
            // the IAsyncResult from the matching Begin call.
            object[] results = this.EndInvoke(asyncResult);
            // These indexes must stay in step with the blocking GetTransactionDetail above,
            // because both read the same response layout.
            dtTxBegin = ((VaultLib.VaultDateTime)(results[1]));
            dtTxEnd = ((VaultLib.VaultDateTime)(results[2]));
            nUserID = ((int)(results[3]));
            strLogin = ((string)(results[4]));
            strChangeSetComment = ((string)(results[5]));
            vtdhiItems = ((VaultLib.VaultTxDetailHistoryItem[])(results[6]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Starts GetTransactionDetail without waiting. The outcome reaches the caller only through
        /// the completed event and never as a return value.
        /// </summary>
        public void GetTransactionDetailAsync(int nRepID, long nTxID) {
            this.GetTransactionDetailAsync(nRepID, nTxID, null);
        }
        
        /// <summary>
        /// userState lets a caller tell concurrent calls apart in the completed handler. The
        /// overload without it passes null.
        /// </summary>
        public void GetTransactionDetailAsync(int nRepID, long nTxID, object userState) {
            // The callback delegate is created once and then reused, so repeated async calls do
            // not allocate a new delegate each time.
            if ((this.GetTransactionDetailOperationCompleted == null)) {
                this.GetTransactionDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTransactionDetailOperationCompleted);
            }
            // InvokeAsync returns at once. Completion is marshalled through the async operation
            // that the base class creates, which goes to the caller's synchronization context when
            // one is present.
            this.InvokeAsync("GetTransactionDetail", new object[] {
                        nRepID,
                        nTxID}, this.GetTransactionDetailOperationCompleted, userState);
        }
        
        /// <summary>
        /// arg is always the InvokeCompletedEventArgs that InvokeAsync produces. If getTransactionDetailCompleted is null, the
        /// result is dropped, and any error it carries is never raised.
        /// </summary>
        private void OnGetTransactionDetailOperationCompleted(object arg) {
            if ((this.getTransactionDetailCompleted != null)) {
                // invokeArgs.Results has the same layout as the array that Invoke returns: the
                // return code at 0, then dtTxBegin through vtdhiItems at 1 to 6.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The results array, error, cancel flag and user state are passed on unchanged. A
                // faulted call has its error in invokeArgs.Error, not in a thrown exception.
                this.getTransactionDetailCompleted(this, new GetTransactionDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends strOldPass and then strNewPass as plain string elements of the request body.
        /// Swapping the two entries in the argument array would send the new password in place of
        /// the old one. Only the int return code comes back.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ChangePassword", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ChangePassword(string strOldPass, string strNewPass) {
            // Only a return code comes back, so results holds a single element.
            object[] results = this.Invoke("ChangePassword", new object[] {
                        strOldPass,
                        strNewPass});
            // A SOAP fault from the server surfaces as an exception thrown by Invoke, so this line
            // runs only after a response body has been read.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Takes the same two strings in the same order as the blocking ChangePassword. The outcome
        /// is read through EndChangePassword.
        /// </summary>
        public System.IAsyncResult BeginChangePassword(string strOldPass, string strNewPass, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ChangePassword", new object[] {
                        strOldPass,
                        strNewPass}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads only index 0, because a ChangePassword response carries no other values.
        /// </summary>
        public int EndChangePassword(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// Passes null as userState, so the completed event cannot tell this call apart from any
        /// other null-state ChangePassword call on the same proxy.
        /// </summary>
        public void ChangePasswordAsync(string strOldPass, string strNewPass) {
            this.ChangePasswordAsync(strOldPass, strNewPass, null);
        }
        
        /// <summary>
        /// userState is also the key that the base class CancelAsync method takes to cancel this
        /// pending call.
        /// </summary>
        public void ChangePasswordAsync(string strOldPass, string strNewPass, object userState) {
            if ((this.ChangePasswordOperationCompleted == null)) {
                this.ChangePasswordOperationCompleted = new System.Threading.SendOrPostCallback(this.OnChangePasswordOperationCompleted);
            }
            this.InvokeAsync("ChangePassword", new object[] {
                        strOldPass,
                        strNewPass}, this.ChangePasswordOperationCompleted, userState);
        }
        
        /// <summary>
        /// Reached only through ChangePasswordOperationCompleted. With no subscriber on
        /// changePasswordCompleted, the return code or error of the password change goes
        /// unreported.
        /// </summary>
        private void OnChangePasswordOperationCompleted(object arg) {
            if ((this.changePasswordCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.changePasswordCompleted(this, new ChangePasswordCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The two XmlArrayItem attributes shape the jagged array. Each inner array is written as
        /// an element named ArrayOfString, and the strings inside it, at NestingLevel 1, keep the
        /// default item name. Changing either name would make the request or the reply stop
        /// matching the contract.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListCloakedObjects", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListCloakedObjects(int nRepID, [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")] [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] ref string[][] CloakedObjectsArray) {
            // CloakedObjectsArray is ref, so its current value is sent in the request and then
            // replaced by the server's value.
            object[] results = this.Invoke("ListCloakedObjects", new object[] {
                        nRepID,
                        CloakedObjectsArray});
            // The caller's array is overwritten even if the server returns null.
            CloakedObjectsArray = ((string[][])(results[1]));
            // CloakedObjectsArray has already been replaced at this point, so even a nonzero
            // return code leaves the caller holding the server's array.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// This form has no ref parameter. The value passed in is only sent, and the returned array
        /// comes back through EndListCloakedObjects.
        /// </summary>
        public System.IAsyncResult BeginListCloakedObjects(int nRepID, string[][] CloakedObjectsArray, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListCloakedObjects", new object[] {
                        nRepID,
                        CloakedObjectsArray}, callback, asyncState);
        }
        
        /// <summary>
        /// The out parameter takes the place of the ref in the blocking form. The array given to
        /// BeginListCloakedObjects is not reassigned, and the server's array comes from index 1.
        /// </summary>
        public int EndListCloakedObjects(System.IAsyncResult asyncResult, out string[][] CloakedObjectsArray) {
            object[] results = this.EndInvoke(asyncResult);
            CloakedObjectsArray = ((string[][])(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The array passed here is only sent. The server's array comes back inside the results
        /// handed to ListCloakedObjectsCompletedEventArgs, not through this argument.
        /// </summary>
        public void ListCloakedObjectsAsync(int nRepID, string[][] CloakedObjectsArray) {
            this.ListCloakedObjectsAsync(nRepID, CloakedObjectsArray, null);
        }
        
        public void ListCloakedObjectsAsync(int nRepID, string[][] CloakedObjectsArray, object userState) {
            if ((this.ListCloakedObjectsOperationCompleted == null)) {
                this.ListCloakedObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListCloakedObjectsOperationCompleted);
            }
            this.InvokeAsync("ListCloakedObjects", new object[] {
                        nRepID,
                        CloakedObjectsArray}, this.ListCloakedObjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// The event args receive the whole results array, so the returned jagged array sits at
        /// index 1 of invokeArgs.Results.
        /// </summary>
        private void OnListCloakedObjectsOperationCompleted(object arg) {
            if ((this.listCloakedObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listCloakedObjectsCompleted(this, new ListCloakedObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The two XmlArrayItem attributes appear in a different order on each parameter. They are
        /// told apart by NestingLevel, so the folder and file arrays serialize the same way.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListCloakedFoldersFiles", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListCloakedFoldersFiles(int nRepID, [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")] ref string[][] CloakedFoldersArray, [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")] [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] ref string[][] CloakedFilesArray) {
            // Both arrays are sent as they stand, in folder-then-file order, before being replaced
            // from the response.
            object[] results = this.Invoke("ListCloakedFoldersFiles", new object[] {
                        nRepID,
                        CloakedFoldersArray,
                        CloakedFilesArray});
            // The folders come back at index 1 and the files at index 2, matching the order of the
            // parameters. Swapping the parameters without these indexes would mix up folders and
            // files.
            CloakedFoldersArray = ((string[][])(results[1]));
            CloakedFilesArray = ((string[][])(results[2]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginListCloakedFoldersFiles(int nRepID, string[][] CloakedFoldersArray, string[][] CloakedFilesArray, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListCloakedFoldersFiles", new object[] {
                        nRepID,
                        CloakedFoldersArray,
                        CloakedFilesArray}, callback, asyncState);
        }
        
        /// <summary>
        /// Both out arrays are assigned even when the server returns null for one of them, so
        /// callers should test each before use.
        /// </summary>
        public int EndListCloakedFoldersFiles(System.IAsyncResult asyncResult, out string[][] CloakedFoldersArray, out string[][] CloakedFilesArray) {
            object[] results = this.EndInvoke(asyncResult);
            // Keep these indexes in step with the blocking ListCloakedFoldersFiles.
            CloakedFoldersArray = ((string[][])(results[1]));
            CloakedFilesArray = ((string[][])(results[2]));
            return ((int)(results[0]));
        }
        
        public void ListCloakedFoldersFilesAsync(int nRepID, string[][] CloakedFoldersArray, string[][] CloakedFilesArray) {
            this.ListCloakedFoldersFilesAsync(nRepID, CloakedFoldersArray, CloakedFilesArray, null);
        }
        
        /// <summary>
        /// The callback field is per operation. A pending ListCloakedFoldersFiles call and a
        /// pending ListCloakedObjects call therefore report through different handlers and events.
        /// </summary>
        public void ListCloakedFoldersFilesAsync(int nRepID, string[][] CloakedFoldersArray, string[][] CloakedFilesArray, object userState) {
            if ((this.ListCloakedFoldersFilesOperationCompleted == null)) {
                this.ListCloakedFoldersFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListCloakedFoldersFilesOperationCompleted);
            }
            this.InvokeAsync("ListCloakedFoldersFiles", new object[] {
                        nRepID,
                        CloakedFoldersArray,
                        CloakedFilesArray}, this.ListCloakedFoldersFilesOperationCompleted, userState);
        }
        
        private void OnListCloakedFoldersFilesOperationCompleted(object arg) {
            if ((this.listCloakedFoldersFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listCloakedFoldersFilesCompleted(this, new ListCloakedFoldersFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends one path string for repository nRepID. Only the int return code comes back, and
        /// the path is not echoed.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/CloakObject", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CloakObject(int nRepID, string ItemPath) {
            object[] results = this.Invoke("CloakObject", new object[] {
                        nRepID,
                        ItemPath});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCloakObject(int nRepID, string ItemPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CloakObject", new object[] {
                        nRepID,
                        ItemPath}, callback, asyncState);
        }
        
        /// <summary>
        /// Index 0 is the whole response for CloakObject, matching the blocking form.
        /// </summary>
        public int EndCloakObject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void CloakObjectAsync(int nRepID, string ItemPath) {
            this.CloakObjectAsync(nRepID, ItemPath, null);
        }
        
        public void CloakObjectAsync(int nRepID, string ItemPath, object userState) {
            if ((this.CloakObjectOperationCompleted == null)) {
                this.CloakObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloakObjectOperationCompleted);
            }
            this.InvokeAsync("CloakObject", new object[] {
                        nRepID,
                        ItemPath}, this.CloakObjectOperationCompleted, userState);
        }
        
        private void OnCloakObjectOperationCompleted(object arg) {
            if ((this.cloakObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cloakObjectCompleted(this, new CloakObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes a whole array of paths in one request, unlike CloakObject. The result is a single
        /// int for the batch, not one code per path.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/CloakObjects", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CloakObjects(int nRepID, string[] ItemPaths) {
            object[] results = this.Invoke("CloakObjects", new object[] {
                        nRepID,
                        ItemPaths});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginCloakObjects(int nRepID, string[] ItemPaths, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CloakObjects", new object[] {
                        nRepID,
                        ItemPaths}, callback, asyncState);
        }
        
        public int EndCloakObjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void CloakObjectsAsync(int nRepID, string[] ItemPaths) {
            this.CloakObjectsAsync(nRepID, ItemPaths, null);
        }
        
        /// <summary>
        /// Completion goes to cloakObjectsCompleted, not cloakObjectCompleted, so subscribers of
        /// the single-path event never see batch results.
        /// </summary>
        public void CloakObjectsAsync(int nRepID, string[] ItemPaths, object userState) {
            if ((this.CloakObjectsOperationCompleted == null)) {
                this.CloakObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCloakObjectsOperationCompleted);
            }
            this.InvokeAsync("CloakObjects", new object[] {
                        nRepID,
                        ItemPaths}, this.CloakObjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// This handler raises cloakObjectsCompleted with CloakObjectCompletedEventArgs. Any subscriber has to expect
        /// that type.
        /// </summary>
        private void OnCloakObjectsOperationCompleted(object arg) {
            if ((this.cloakObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.cloakObjectsCompleted(this, new CloakObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same two arguments as CloakObject. Only the action name and the event raised
        /// on async completion differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/UnCloakObject", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UnCloakObject(int nRepID, string ItemPath) {
            object[] results = this.Invoke("UnCloakObject", new object[] {
                        nRepID,
                        ItemPath});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginUnCloakObject(int nRepID, string ItemPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnCloakObject", new object[] {
                        nRepID,
                        ItemPath}, callback, asyncState);
        }
        
        public int EndUnCloakObject(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void UnCloakObjectAsync(int nRepID, string ItemPath) {
            this.UnCloakObjectAsync(nRepID, ItemPath, null);
        }
        
        public void UnCloakObjectAsync(int nRepID, string ItemPath, object userState) {
            if ((this.UnCloakObjectOperationCompleted == null)) {
                this.UnCloakObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnCloakObjectOperationCompleted);
            }
            this.InvokeAsync("UnCloakObject", new object[] {
                        nRepID,
                        ItemPath}, this.UnCloakObjectOperationCompleted, userState);
        }
        
        private void OnUnCloakObjectOperationCompleted(object arg) {
            if ((this.unCloakObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.unCloakObjectCompleted(this, new UnCloakObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Batch form of UnCloakObject, with one return code for the whole ItemPaths array.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/UnCloakObjects", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UnCloakObjects(int nRepID, string[] ItemPaths) {
            object[] results = this.Invoke("UnCloakObjects", new object[] {
                        nRepID,
                        ItemPaths});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginUnCloakObjects(int nRepID, string[] ItemPaths, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnCloakObjects", new object[] {
                        nRepID,
                        ItemPaths}, callback, asyncState);
        }
        
        public int EndUnCloakObjects(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void UnCloakObjectsAsync(int nRepID, string[] ItemPaths) {
            this.UnCloakObjectsAsync(nRepID, ItemPaths, null);
        }
        
        public void UnCloakObjectsAsync(int nRepID, string[] ItemPaths, object userState) {
            if ((this.UnCloakObjectsOperationCompleted == null)) {
                this.UnCloakObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnCloakObjectsOperationCompleted);
            }
            this.InvokeAsync("UnCloakObjects", new object[] {
                        nRepID,
                        ItemPaths}, this.UnCloakObjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises unCloakObjectsCompleted with UnCloakObjectsCompletedEventArgs built from the same
        /// four invoke values as the other handlers.
        /// </summary>
        private void OnUnCloakObjectsOperationCompleted(object arg) {
            if ((this.unCloakObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.unCloakObjectsCompleted(this, new UnCloakObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The options object is the only inbound argument, and no repository id is sent. The
        /// request carries whatever vOptions holds, including null.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetRepositoryOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetRepositoryOptions(ref VaultLib.VaultRepositoryOptions vOptions) {
            object[] results = this.Invoke("GetRepositoryOptions", new object[] {
                        vOptions});
            // The object is replaced, not filled in, so other references to the instance the
            // caller passed keep the old values.
            vOptions = ((VaultLib.VaultRepositoryOptions)(results[1]));
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The Begin form cannot return vOptions by reference. Read it from the out parameter of
        /// EndGetRepositoryOptions.
        /// </summary>
        public System.IAsyncResult BeginGetRepositoryOptions(VaultLib.VaultRepositoryOptions vOptions, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetRepositoryOptions", new object[] {
                        vOptions}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the server's options from index 1. The instance passed to
        /// BeginGetRepositoryOptions is not reassigned.
        /// </summary>
        public int EndGetRepositoryOptions(System.IAsyncResult asyncResult, out VaultLib.VaultRepositoryOptions vOptions) {
            object[] results = this.EndInvoke(asyncResult);
            vOptions = ((VaultLib.VaultRepositoryOptions)(results[1]));
            return ((int)(results[0]));
        }
        
        public void GetRepositoryOptionsAsync(VaultRepositoryOptions vOptions) {
            this.GetRepositoryOptionsAsync(vOptions, null);
        }
        
        public void GetRepositoryOptionsAsync(VaultRepositoryOptions vOptions, object userState) {
            if ((this.GetRepositoryOptionsOperationCompleted == null)) {
                this.GetRepositoryOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRepositoryOptionsOperationCompleted);
            }
            this.InvokeAsync("GetRepositoryOptions", new object[] {
                        vOptions}, this.GetRepositoryOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getRepositoryOptionsCompleted. The returned options are at index 1 of
        /// invokeArgs.Results.
        /// </summary>
        private void OnGetRepositoryOptionsOperationCompleted(object arg) {
            if ((this.getRepositoryOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getRepositoryOptionsCompleted(this, new GetRepositoryOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the repository id, the item path, a long version id and the current properties
        /// object. Only the properties object is replaced from the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetObjectProperties", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetObjectProperties(int nRepID, string strItemPath, long nObjVerID, ref VaultLib.VaultObjectProperties vProperties) {
            // The argument order nRepID, strItemPath, nObjVerID, vProperties must match the order
            // of the parameters in the signature.
            object[] results = this.Invoke("GetObjectProperties", new object[] {
                        nRepID,
                        strItemPath,
                        nObjVerID,
                        vProperties});
            // Only vProperties comes back at index 1. The inbound path and version id are not
            // echoed in the response.
            vProperties = ((VaultLib.VaultObjectProperties)(results[1]));
            // vProperties is assigned before the return code is read, so it holds the server's
            // object whatever code comes back.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The properties object here is only sent. The server's copy is read through
        /// EndGetObjectProperties.
        /// </summary>
        public System.IAsyncResult BeginGetObjectProperties(int nRepID, string strItemPath, long nObjVerID, VaultLib.VaultObjectProperties vProperties, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetObjectProperties", new object[] {
                        nRepID,
                        strItemPath,
                        nObjVerID,
                        vProperties}, callback, asyncState);
        }
        
        public int EndGetObjectProperties(System.IAsyncResult asyncResult, out VaultLib.VaultObjectProperties vProperties) {
            object[] results = this.EndInvoke(asyncResult);
            vProperties = ((VaultLib.VaultObjectProperties)(results[1]));
            return ((int)(results[0]));
        }
        
        public void GetObjectPropertiesAsync(int nRepID, string strItemPath, long nObjVerID, VaultObjectProperties vProperties) {
            this.GetObjectPropertiesAsync(nRepID, strItemPath, nObjVerID, vProperties, null);
        }
        
        public void GetObjectPropertiesAsync(int nRepID, string strItemPath, long nObjVerID, VaultObjectProperties vProperties, object userState) {
            if ((this.GetObjectPropertiesOperationCompleted == null)) {
                this.GetObjectPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetObjectPropertiesOperationCompleted);
            }
            this.InvokeAsync("GetObjectProperties", new object[] {
                        nRepID,
                        strItemPath,
                        nObjVerID,
                        vProperties}, this.GetObjectPropertiesOperationCompleted, userState);
        }
        
        private void OnGetObjectPropertiesOperationCompleted(object arg) {
            if ((this.getObjectPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getObjectPropertiesCompleted(this, new GetObjectPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same inbound values as GetObjectProperties, but the properties come back as
        /// rows of strings instead of a VaultObjectProperties object. The NestingLevel 1 and
        /// ArrayOfString attributes shape the jagged array the same way as in the cloak lists.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetExtObjectProperties", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetExtObjectProperties(int nRepID, string strItemPath, long nObjVerID, [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")] ref string[][] strNameValues) {
            object[] results = this.Invoke("GetExtObjectProperties", new object[] {
                        nRepID,
                        strItemPath,
                        nObjVerID,
                        strNameValues});
            // This replaces the caller's array with the server's name and value rows.
            strNameValues = ((string[][])(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginGetExtObjectProperties(int nRepID, string strItemPath, long nObjVerID, string[][] strNameValues, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetExtObjectProperties", new object[] {
                        nRepID,
                        strItemPath,
                        nObjVerID,
                        strNameValues}, callback, asyncState);
        }
        
        /// <summary>
        /// Index 1 holds the rows. The strNameValues given to BeginGetExtObjectProperties is not
        /// reassigned.
        /// </summary>
        public int EndGetExtObjectProperties(System.IAsyncResult asyncResult, out string[][] strNameValues) {
            object[] results = this.EndInvoke(asyncResult);
            strNameValues = ((string[][])(results[1]));
            return ((int)(results[0]));
        }
        
        public void GetExtObjectPropertiesAsync(int nRepID, string strItemPath, long nObjVerID, string[][] strNameValues) {
            this.GetExtObjectPropertiesAsync(nRepID, strItemPath, nObjVerID, strNameValues, null);
        }
        
        /// <summary>
        /// Uses its own lazily created callback field, separate from the one for
        /// GetObjectProperties, so the two operations complete through different events.
        /// </summary>
        public void GetExtObjectPropertiesAsync(int nRepID, string strItemPath, long nObjVerID, string[][] strNameValues, object userState) {
            if ((this.GetExtObjectPropertiesOperationCompleted == null)) {
                this.GetExtObjectPropertiesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetExtObjectPropertiesOperationCompleted);
            }
            this.InvokeAsync("GetExtObjectProperties", new object[] {
                        nRepID,
                        strItemPath,
                        nObjVerID,
                        strNameValues}, this.GetExtObjectPropertiesOperationCompleted, userState);
        }
        
        private void OnGetExtObjectPropertiesOperationCompleted(object arg) {
            if ((this.getExtObjectPropertiesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getExtObjectPropertiesCompleted(this, new GetExtObjectPropertiesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only argument is a flat string array, which is sent in the request and replaced from
        /// the response. No repository id is passed.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListSerialNums", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListSerialNums(ref string[] SNs) {
            object[] results = this.Invoke("ListSerialNums", new object[] {
                        SNs});
            // The caller's array is replaced by the returned list, and may become null.
            SNs = ((string[])(results[1]));
            // The return code sits at index 0, as it does for every operation here.
            return ((int)(results[0]));
        }
        
        /// <summary>
        /// The event-based form and the completion handler exist only for the operations above.
        /// This operation has only the blocking and begin/end forms.
        /// </summary>
        public System.IAsyncResult BeginListSerialNums(string[] SNs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListSerialNums", new object[] {
                        SNs}, callback, asyncState);
        }
        
        /// <summary>
        /// Index 1 must match the blocking ListSerialNums layout.
        /// </summary>
        public int EndListSerialNums(System.IAsyncResult asyncResult, out string[] SNs) {
            // Blocks until the request started by BeginListSerialNums has finished, then rethrows
            // any error it hit before any slot is read.
            object[] results = this.EndInvoke(asyncResult);
            SNs = ((string[])(results[1]));
            return ((int)(results[0]));
        }
    }
}
