namespace VaultClientNetLib.ClientService {
    using System;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public System.IAsyncResult BeginPromoteLabelItems(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, VaultLib.VaultDateTime dtLastChange, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("PromoteLabelItems", new object[] {
                        nRepID,
                        strItemPath,
                        nLabelID,
                        strLabelName,
                        vlpi,
                        dtLastChange}, callback, asyncState);
        }
        
        public int EndPromoteLabelItems(System.IAsyncResult asyncResult, out VaultLib.VaultDateTime dtLastChange, out int nIdxFailed, out string strRootPathConflict) {
            object[] e = this.EndInvoke(asyncResult);
            dtLastChange = ((VaultLib.VaultDateTime)(e[1]));
            nIdxFailed = ((int)(e[2]));
            strRootPathConflict = ((string)(e[3]));
            return ((int)(e[0]));
        }
        
        public void PromoteLabelItemsAsync(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, VaultLib.VaultDateTime dtLastChange) {
            this.PromoteLabelItemsAsync(nRepID, strItemPath, nLabelID, strLabelName, vlpi, dtLastChange, null);
        }
        
        public void PromoteLabelItemsAsync(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, VaultLib.VaultDateTime dtLastChange, object userState) {
            if ((this.PromoteLabelItemsOperationCompleted == null)) {
                this.PromoteLabelItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPromoteLabelItemsOperationCompleted);
            }
            this.InvokeAsync("PromoteLabelItems", new object[] {
                        nRepID,
                        strItemPath,
                        nLabelID,
                        strLabelName,
                        vlpi,
                        dtLastChange}, this.PromoteLabelItemsOperationCompleted, userState);
        }
        
        private void OnPromoteLabelItemsOperationCompleted(object arg) {
            if ((this.promoteLabelItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.promoteLabelItemsCompleted(this, new PromoteLabelItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ImportPromoteLabelItems", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ImportPromoteLabelItems(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, VaultLib.VaultDateTime labelDate, ref VaultLib.VaultDateTime dtLastChange, out int nIdxFailed) {
            object[] results = this.Invoke("ImportPromoteLabelItems", new object[] {
                        nRepID,
                        strItemPath,
                        nLabelID,
                        strLabelName,
                        vlpi,
                        labelDate,
                        dtLastChange});
            dtLastChange = ((VaultLib.VaultDateTime)(results[1]));
            nIdxFailed = ((int)(results[2]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginImportPromoteLabelItems(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, VaultLib.VaultDateTime labelDate, VaultLib.VaultDateTime dtLastChange, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ImportPromoteLabelItems", new object[] {
                        nRepID,
                        strItemPath,
                        nLabelID,
                        strLabelName,
                        vlpi,
                        labelDate,
                        dtLastChange}, callback, asyncState);
        }
        
        public int EndImportPromoteLabelItems(System.IAsyncResult asyncResult, out VaultLib.VaultDateTime dtLastChange, out int nIdxFailed) {
            object[] results = this.EndInvoke(asyncResult);
            dtLastChange = ((VaultLib.VaultDateTime)(results[1]));
            nIdxFailed = ((int)(results[2]));
            return ((int)(results[0]));
        }
        
        public void ImportPromoteLabelItemsAsync(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, VaultLib.VaultDateTime labelDate, VaultLib.VaultDateTime dtLastChange) {
            this.ImportPromoteLabelItemsAsync(nRepID, strItemPath, nLabelID, strLabelName, vlpi, labelDate, dtLastChange, null);
        }
        
        public void ImportPromoteLabelItemsAsync(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, VaultLib.VaultDateTime labelDate, VaultLib.VaultDateTime dtLastChange, object userState) {
            if ((this.ImportPromoteLabelItemsOperationCompleted == null)) {
                this.ImportPromoteLabelItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnImportPromoteLabelItemsOperationCompleted);
            }
            this.InvokeAsync("ImportPromoteLabelItems", new object[] {
                        nRepID,
                        strItemPath,
                        nLabelID,
                        strLabelName,
                        vlpi,
                        labelDate,
                        dtLastChange}, this.ImportPromoteLabelItemsOperationCompleted, userState);
        }
        
        private void OnImportPromoteLabelItemsOperationCompleted(object arg) {
            if ((this.importPromoteLabelItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.importPromoteLabelItemsCompleted(this, new ImportPromoteLabelItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginDownloadLabelFiles", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginDownloadLabelFiles(int nRepID, string strPathToLabelItem, long nLabelID, ref VaultLib.VaultRequestGetFile[] requests, ref string strDownloadID) {
            object[] results = this.Invoke("BeginDownloadLabelFiles", new object[] {
                        nRepID,
                        strPathToLabelItem,
                        nLabelID,
                        requests,
                        strDownloadID});
            requests = ((VaultLib.VaultRequestGetFile[])(results[1]));
            strDownloadID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginBeginDownloadLabelFiles(int nRepID, string strPathToLabelItem, long nLabelID, VaultLib.VaultRequestGetFile[] requests, string strDownloadID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BeginDownloadLabelFiles", new object[] {
                        nRepID,
                        strPathToLabelItem,
                        nLabelID,
                        requests,
                        strDownloadID}, callback, asyncState);
        }
        
        public int EndBeginDownloadLabelFiles(System.IAsyncResult asyncResult, out VaultLib.VaultRequestGetFile[] requests, out string strDownloadID) {
            object[] results = this.EndInvoke(asyncResult);
            requests = ((VaultLib.VaultRequestGetFile[])(results[1]));
            strDownloadID = ((string)(results[2]));
            return ((int)(results[0]));
        }
        
        public void BeginDownloadLabelFilesAsync(int nRepID, string strPathToLabelItem, long nLabelID, VaultLib.VaultRequestGetFile[] requests, string strDownloadID) {
            this.BeginDownloadLabelFilesAsync(nRepID, strPathToLabelItem, nLabelID, requests, strDownloadID, null);
        }
        
        public void BeginDownloadLabelFilesAsync(int nRepID, string strPathToLabelItem, long nLabelID, VaultLib.VaultRequestGetFile[] requests, string strDownloadID, object userState) {
            if ((this.BeginDownloadLabelFilesOperationCompleted == null)) {
                this.BeginDownloadLabelFilesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginDownloadLabelFilesOperationCompleted);
            }
            this.InvokeAsync("BeginDownloadLabelFiles", new object[] {
                        nRepID,
                        strPathToLabelItem,
                        nLabelID,
                        requests,
                        strDownloadID}, this.BeginDownloadLabelFilesOperationCompleted, userState);
        }
        
        private void OnBeginDownloadLabelFilesOperationCompleted(object arg) {
            if ((this.beginDownloadLabelFilesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.beginDownloadLabelFilesCompleted(this, new BeginDownloadLabelFilesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/FindVersionsByCRCs", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int FindVersionsByCRCs(int nRepID, ref VaultLib.VaultVersionByCRCRequest[] requests) {
            object[] results = this.Invoke("FindVersionsByCRCs", new object[] {
                        nRepID,
                        requests});
            requests = ((VaultLib.VaultVersionByCRCRequest[])(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginFindVersionsByCRCs(int nRepID, VaultLib.VaultVersionByCRCRequest[] requests, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("FindVersionsByCRCs", new object[] {
                        nRepID,
                        requests}, callback, asyncState);
        }
        
        public int EndFindVersionsByCRCs(System.IAsyncResult asyncResult, out VaultLib.VaultVersionByCRCRequest[] requests) {
            object[] results = this.EndInvoke(asyncResult);
            requests = ((VaultLib.VaultVersionByCRCRequest[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void FindVersionsByCRCsAsync(int nRepID, VaultLib.VaultVersionByCRCRequest[] requests) {
            this.FindVersionsByCRCsAsync(nRepID, requests, null);
        }
        
        public void FindVersionsByCRCsAsync(int nRepID, VaultLib.VaultVersionByCRCRequest[] requests, object userState) {
            if ((this.FindVersionsByCRCsOperationCompleted == null)) {
                this.FindVersionsByCRCsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnFindVersionsByCRCsOperationCompleted);
            }
            this.InvokeAsync("FindVersionsByCRCs", new object[] {
                        nRepID,
                        requests}, this.FindVersionsByCRCsOperationCompleted, userState);
        }
        
        private void OnFindVersionsByCRCsOperationCompleted(object arg) {
            if ((this.findVersionsByCRCsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.findVersionsByCRCsCompleted(this, new FindVersionsByCRCsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/Blame", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Blame(int nRepID, string path, long startVersion, long endVersion, ref VaultLib.VaultBlameNode[] blames) {
            object[] results = this.Invoke("Blame", new object[] {
                        nRepID,
                        path,
                        startVersion,
                        endVersion,
                        blames});
            blames = ((VaultLib.VaultBlameNode[])(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginBlame(int nRepID, string path, long startVersion, long endVersion, VaultLib.VaultBlameNode[] blames, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("Blame", new object[] {
                        nRepID,
                        path,
                        startVersion,
                        endVersion,
                        blames}, callback, asyncState);
        }
        
        public int EndBlame(System.IAsyncResult asyncResult, out VaultLib.VaultBlameNode[] blames) {
            object[] results = this.EndInvoke(asyncResult);
            blames = ((VaultLib.VaultBlameNode[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void BlameAsync(int nRepID, string path, long startVersion, long endVersion, VaultLib.VaultBlameNode[] blames) {
            this.BlameAsync(nRepID, path, startVersion, endVersion, blames, null);
        }
        
        public void BlameAsync(int nRepID, string path, long startVersion, long endVersion, VaultLib.VaultBlameNode[] blames, object userState) {
            if ((this.BlameOperationCompleted == null)) {
                this.BlameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBlameOperationCompleted);
            }
            this.InvokeAsync("Blame", new object[] {
                        nRepID,
                        path,
                        startVersion,
                        endVersion,
                        blames}, this.BlameOperationCompleted, userState);
        }
        
        private void OnBlameOperationCompleted(object arg) {
            if ((this.blameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.blameCompleted(this, new BlameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/SubscribeWatcher", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SubscribeWatcher(int nRepID, string strPath, VaultLib.VaultWatcherType watcherType) {
            object[] results = this.Invoke("SubscribeWatcher", new object[] {
                        nRepID,
                        strPath,
                        watcherType});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginSubscribeWatcher(int nRepID, string strPath, VaultLib.VaultWatcherType watcherType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SubscribeWatcher", new object[] {
                        nRepID,
                        strPath,
                        watcherType}, callback, asyncState);
        }
        
        public int EndSubscribeWatcher(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void SubscribeWatcherAsync(int nRepID, string strPath, VaultLib.VaultWatcherType watcherType) {
            this.SubscribeWatcherAsync(nRepID, strPath, watcherType, null);
        }
        
        public void SubscribeWatcherAsync(int nRepID, string strPath, VaultLib.VaultWatcherType watcherType, object userState) {
            if ((this.SubscribeWatcherOperationCompleted == null)) {
                this.SubscribeWatcherOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSubscribeWatcherOperationCompleted);
            }
            this.InvokeAsync("SubscribeWatcher", new object[] {
                        nRepID,
                        strPath,
                        watcherType}, this.SubscribeWatcherOperationCompleted, userState);
        }
        
        private void OnSubscribeWatcherOperationCompleted(object arg) {
            if ((this.subscribeWatcherCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.subscribeWatcherCompleted(this, new SubscribeWatcherCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/UnsubscribeWatcher", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int UnsubscribeWatcher(long objID, VaultLib.VaultWatcherType watcherType) {
            object[] results = this.Invoke("UnsubscribeWatcher", new object[] {
                        objID,
                        watcherType});
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginUnsubscribeWatcher(long objID, VaultLib.VaultWatcherType watcherType, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("UnsubscribeWatcher", new object[] {
                        objID,
                        watcherType}, callback, asyncState);
        }
        
        public int EndUnsubscribeWatcher(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }
        
        public void UnsubscribeWatcherAsync(long objID, VaultLib.VaultWatcherType watcherType) {
            this.UnsubscribeWatcherAsync(objID, watcherType, null);
        }
        
        public void UnsubscribeWatcherAsync(long objID, VaultLib.VaultWatcherType watcherType, object userState) {
            if ((this.UnsubscribeWatcherOperationCompleted == null)) {
                this.UnsubscribeWatcherOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUnsubscribeWatcherOperationCompleted);
            }
            this.InvokeAsync("UnsubscribeWatcher", new object[] {
                        objID,
                        watcherType}, this.UnsubscribeWatcherOperationCompleted, userState);
        }
        
        private void OnUnsubscribeWatcherOperationCompleted(object arg) {
            if ((this.unsubscribeWatcherCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.unsubscribeWatcherCompleted(this, new UnsubscribeWatcherCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListWatchers", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListWatchers(int nRepID, ref VaultLib.VaultWatcher[] watchers) {
            object[] results = this.Invoke("ListWatchers", new object[] {
                        nRepID,
                        watchers});
            watchers = ((VaultLib.VaultWatcher[])(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginListWatchers(int nRepID, VaultLib.VaultWatcher[] watchers, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListWatchers", new object[] {
                        nRepID,
                        watchers}, callback, asyncState);
        }
        
        public int EndListWatchers(System.IAsyncResult asyncResult, out VaultLib.VaultWatcher[] watchers) {
            object[] results = this.EndInvoke(asyncResult);
            watchers = ((VaultLib.VaultWatcher[])(results[1]));
            return ((int)(results[0]));
        }
        
        public void ListWatchersAsync(int nRepID, VaultLib.VaultWatcher[] watchers) {
            this.ListWatchersAsync(nRepID, watchers, null);
        }
        
        public void ListWatchersAsync(int nRepID, VaultLib.VaultWatcher[] watchers, object userState) {
            if ((this.ListWatchersOperationCompleted == null)) {
                this.ListWatchersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListWatchersOperationCompleted);
            }
            this.InvokeAsync("ListWatchers", new object[] {
                        nRepID,
                        watchers}, this.ListWatchersOperationCompleted, userState);
        }
        
        private void OnListWatchersOperationCompleted(object arg) {
            if ((this.listWatchersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.listWatchersCompleted(this, new ListWatchersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetPublicKey", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetPublicKey([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] publicKey, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] exponent) {
            object[] results = this.Invoke("GetPublicKey", new object[] {
                        publicKey,
                        exponent});
            publicKey = ((byte[])(results[1]));
            exponent = ((byte[])(results[2]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginGetPublicKey(byte[] publicKey, byte[] exponent, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetPublicKey", new object[] {
                        publicKey,
                        exponent}, callback, asyncState);
        }
        
        public int EndGetPublicKey(System.IAsyncResult asyncResult, out byte[] publicKey, out byte[] exponent) {
            object[] results = this.EndInvoke(asyncResult);
            publicKey = ((byte[])(results[1]));
            exponent = ((byte[])(results[2]));
            return ((int)(results[0]));
        }
        
        public void GetPublicKeyAsync(byte[] publicKey, byte[] exponent) {
            this.GetPublicKeyAsync(publicKey, exponent, null);
        }
        
        public void GetPublicKeyAsync(byte[] publicKey, byte[] exponent, object userState) {
            if ((this.GetPublicKeyOperationCompleted == null)) {
                this.GetPublicKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPublicKeyOperationCompleted);
            }
            this.InvokeAsync("GetPublicKey", new object[] {
                        publicKey,
                        exponent}, this.GetPublicKeyOperationCompleted, userState);
        }
        
        private void OnGetPublicKeyOperationCompleted(object arg) {
            if ((this.getPublicKeyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getPublicKeyCompleted(this, new GetPublicKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginSaveShelveSet", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int BeginSaveShelveSet(VaultLib.ShelvesetDetails ss, bool bReplace, out string strShelveID) {
            object[] results = this.Invoke("BeginSaveShelveSet", new object[] {
                        ss,
                        bReplace});
            strShelveID = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginBeginSaveShelveSet(VaultLib.ShelvesetDetails ss, bool bReplace, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("BeginSaveShelveSet", new object[] {
                        ss,
                        bReplace}, callback, asyncState);
        }
        
        public int EndBeginSaveShelveSet(System.IAsyncResult asyncResult, out string strShelveID) {
            object[] results = this.EndInvoke(asyncResult);
            strShelveID = ((string)(results[1]));
            return ((int)(results[0]));
        }
        
        public void BeginSaveShelveSetAsync(VaultLib.ShelvesetDetails ss, bool bReplace) {
            this.BeginSaveShelveSetAsync(ss, bReplace, null);
        }
        
        public void BeginSaveShelveSetAsync(VaultLib.ShelvesetDetails ss, bool bReplace, object userState) {
            if ((this.BeginSaveShelveSetOperationCompleted == null)) {
                this.BeginSaveShelveSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginSaveShelveSetOperationCompleted);
            }
            this.InvokeAsync("BeginSaveShelveSet", new object[] {
                        ss,
                        bReplace}, this.BeginSaveShelveSetOperationCompleted, userState);
        }
        
        private void OnBeginSaveShelveSetOperationCompleted(object arg) {
            if ((this.beginSaveShelveSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.beginSaveShelveSetCompleted(this, new BeginSaveShelveSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/EndSaveShelveSet", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int EndSaveShelveSet(string strShelveID, out long ssid) {
            object[] results = this.Invoke("EndSaveShelveSet", new object[] {
                        strShelveID});
            ssid = ((long)(results[1]));
            return ((int)(results[0]));
        }
        
        public System.IAsyncResult BeginEndSaveShelveSet(string strShelveID, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("EndSaveShelveSet", new object[] {
                        strShelveID}, callback, asyncState);
        }
        
        public int EndEndSaveShelveSet(System.IAsyncResult asyncResult, out long ssid) {
            object[] results = this.EndInvoke(asyncResult);
            ssid = ((long)(results[1]));
            return ((int)(results[0]));
        }
        
        public void EndSaveShelveSetAsync(string strShelveID) {
            this.EndSaveShelveSetAsync(strShelveID, null);
        }
        
        public void EndSaveShelveSetAsync(string strShelveID, object userState) {
            if ((this.EndSaveShelveSetOperationCompleted == null)) {
                this.EndSaveShelveSetOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEndSaveShelveSetOperationCompleted);
            }
            this.InvokeAsync("EndSaveShelveSet", new object[] {
                        strShelveID}, this.EndSaveShelveSetOperationCompleted, userState);
        }
        
        private void OnEndSaveShelveSetOperationCompleted(object arg) {
            if ((this.endSaveShelveSetCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.endSaveShelveSetCompleted(this, new EndSaveShelveSetCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
