/*
 * Sends folder export and import requests, plus a public key request, to a remote SOAP service and
 * turns each reply back into C# values. Each operation has three forms that share one wire
 * contract: a blocking method over Invoke, a Begin/End pair over BeginInvoke and EndInvoke, and
 * two ...Async overloads over InvokeAsync whose reply comes back through a per-operation
 * completion delegate and event field. In every form the reply is an object array: slot 0 is the
 * integer status and the later slots are the out and ref values in declaration order. The request
 * arrays and result indices must therefore stay in step with the service contract. Every blocking
 * method also carries the SOAP header held in the VaultAuthValue member.
 */
namespace VaultClientNetLib.AdminService {
   public partial class VaultAdminService : System.Web.Services.Protocols.SoapHttpClientProtocol {

      /// <summary>
      /// The header is read from the member named VaultAuthValue and written into the request
      /// envelope. The SoapDocumentMethod attribute fixes the action and namespaces. In wrapped
      /// literal style the parameter names become the element names, so renaming a parameter
      /// changes what is sent.
      /// </summary>
      [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetPublicKey", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
      public int GetPublicKey([System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] publicKey, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] ref byte[] exponent) {
         // Invoke finds the operation's metadata by this string, so it must equal the method's own
         // name. A SOAP fault from the server is thrown as an exception rather than returned as a
         // status.
         object[] results = this.Invoke("GetPublicKey", new object[] {
                     publicKey,
                     exponent});
         // Slot 0 holds the return value, so the ref values start at slot 1 in their declared
         // order: publicKey first, then exponent in slot 2.
         publicKey = ((byte[])(results[1]));
         exponent = ((byte[])(results[2]));
         return ((int)(results[0]));
      }
      
      /// <summary>
      /// In this form the ref parameters become plain inputs. The arrays given here are sent, but
      /// the server's replacements come out only through EndGetPublicKey.
      /// </summary>
      public System.IAsyncResult BeginGetPublicKey(byte[] publicKey, byte[] exponent, System.AsyncCallback callback, object asyncState) {
         return this.BeginInvoke("GetPublicKey", new object[] {
                     publicKey,
                     exponent}, callback, asyncState);
      }

      /// <summary>
      /// Takes the IAsyncResult returned by BeginGetPublicKey. EndInvoke waits if the reply has not
      /// arrived yet and rethrows any failure from the call. The slot layout is the same as in the
      /// blocking form.
      /// </summary>
      public int EndGetPublicKey(System.IAsyncResult asyncResult, out byte[] publicKey, out byte[] exponent) {
         object[] results = this.EndInvoke(asyncResult);
         publicKey = ((byte[])(results[1]));
         exponent = ((byte[])(results[2]));
         return ((int)(results[0]));
      }

      /// <summary>
      /// Forwards with a null user state, so a completed handler cannot tell apart two calls that
      /// were both started through this overload.
      /// </summary>
      public void GetPublicKeyAsync(byte[] publicKey, byte[] exponent) {
         this.GetPublicKeyAsync(publicKey, exponent, null);
      }

      /// <summary>
      /// The completion delegate is created on the first call and kept in a field, so later calls
      /// reuse it. userState travels to the completed event args so replies can be matched to
      /// concurrent calls, and it is the object that CancelAsync takes.
      /// </summary>
      public void GetPublicKeyAsync(byte[] publicKey, byte[] exponent, object userState) {
         if ((this.GetPublicKeyOperationCompleted == null)) {
            this.GetPublicKeyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPublicKeyOperationCompleted);
         }
         this.InvokeAsync("GetPublicKey", new object[] {
                     publicKey,
                     exponent}, this.GetPublicKeyOperationCompleted, userState);
      }
      
      /// <summary>
      /// This runs on the context captured when the call started. If no handler is attached to getPublicKeyCompleted,
      /// the result and any error are dropped without a trace.
      /// </summary>
      private void OnGetPublicKeyOperationCompleted(object arg) {
         if ((this.getPublicKeyCompleted != null)) {
            // InvokeAsync hands its callback an InvokeCompletedEventArgs typed as object, and this
            // cast recovers it.
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is passed through whole, with the status in slot 0 and then publicKey and
            // exponent. Error, Cancelled and UserState are copied unchanged, so a handler has to
            // check Error before it uses any result.
            this.getPublicKeyCompleted(this, new GetPublicKeyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
         }
      }
      
      /// <summary>
      /// Follows the same header and contract rules as GetPublicKey. The four inputs become the
      /// child elements of the wrapped request, in the order they are declared.
      /// </summary>
      [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetInfoForFolderExport", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
      public int GetInfoForFolderExport(int nRepID, long nTxID, long nFolderObjID, bool bGetDeletedItems, out long[] arObjIDs, out VaultLib.VaultFolderExportTxInfo[] arTxIDs, [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")] out string[][] arBranchObjIDsTxIDs) {
         // Only inputs go into the request. Out parameters have no request slot, so this array has
         // four entries, and the reply also has four slots: the status followed by three outputs.
         object[] results = this.Invoke("GetInfoForFolderExport", new object[] {
                     nRepID,
                     nTxID,
                     nFolderObjID,
                     bGetDeletedItems});
         // The outputs fill slots 1 to 3 in declaration order. A null slot casts to a null array
         // instead of throwing, so callers should allow for null arrays.
         arObjIDs = ((long[])(results[1]));
         arTxIDs = ((VaultLib.VaultFolderExportTxInfo[])(results[2]));
         arBranchObjIDsTxIDs = ((string[][])(results[3]));
         return ((int)(results[0]));
      }
      
      /// <summary>
      /// The four inputs are boxed into the request array. callback and asyncState are not sent to
      /// the server; they come back through the IAsyncResult.
      /// </summary>
      public System.IAsyncResult BeginGetInfoForFolderExport(int nRepID, long nTxID, long nFolderObjID, bool bGetDeletedItems, System.AsyncCallback callback, object asyncState) {
         return this.BeginInvoke("GetInfoForFolderExport", new object[] {
                     nRepID,
                     nTxID,
                     nFolderObjID,
                     bGetDeletedItems}, callback, asyncState);
      }

      /// <summary>
      /// After EndInvoke has waited for the reply, the three outputs are read from the same slots
      /// that GetInfoForFolderExport uses.
      /// </summary>
      public int EndGetInfoForFolderExport(System.IAsyncResult asyncResult, out long[] arObjIDs, out VaultLib.VaultFolderExportTxInfo[] arTxIDs, out string[][] arBranchObjIDsTxIDs) {
         object[] results = this.EndInvoke(asyncResult);
         arObjIDs = ((long[])(results[1]));
         arTxIDs = ((VaultLib.VaultFolderExportTxInfo[])(results[2]));
         arBranchObjIDsTxIDs = ((string[][])(results[3]));
         return ((int)(results[0]));
      }

      /// <summary>
      /// Forwards with a null user state.
      /// </summary>
      public void GetInfoForFolderExportAsync(int nRepID, long nTxID, long nFolderObjID, bool bGetDeletedItems) {
          this.GetInfoForFolderExportAsync(nRepID, nTxID, nFolderObjID, bGetDeletedItems, null);
      }

      /// <summary>
      /// Each operation has its own delegate field, so a reply to this operation only reaches
      /// OnGetInfoForFolderExportOperationCompleted.
      /// </summary>
      public void GetInfoForFolderExportAsync(int nRepID, long nTxID, long nFolderObjID, bool bGetDeletedItems, object userState) {
         if ((this.GetInfoForFolderExportOperationCompleted == null)) {
             this.GetInfoForFolderExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInfoForFolderExportOperationCompleted);
         }
         this.InvokeAsync("GetInfoForFolderExport", new object[] {
                     nRepID,
                     nTxID,
                     nFolderObjID,
                     bGetDeletedItems}, this.GetInfoForFolderExportOperationCompleted, userState);
      }
      
      /// <summary>
      /// The handler for this operation is getInfoForFolderExportCompleted. Whatever the response, nothing is raised when getInfoForFolderExportCompleted is
      /// null.
      /// </summary>
      private void OnGetInfoForFolderExportOperationCompleted(object arg) {
         if ((this.getInfoForFolderExportCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results keeps the blocking call's layout: the status, then arObjIDs, arTxIDs and
            // arBranchObjIDsTxIDs. When the call failed, Error holds the exception.
            this.getInfoForFolderExportCompleted(this, new GetInfoForFolderExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
         }
      }
      
      /// <summary>
      /// Sends the repository ID and two revision numbers exactly as given. The single output comes
      /// back in slot 1.
      /// </summary>
      [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetRepositoryDeltaForFolderExport", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
      public int GetRepositoryDeltaForFolderExport(int nRepID, long nBaseRevision, long nTargetRevision, out VaultLib.VaultRepositoryDelta rd) {
         // The request has three entries in parameter order. Swapping nBaseRevision and
         // nTargetRevision here would still type-check, because both are long.
         object[] results = this.Invoke("GetRepositoryDeltaForFolderExport", new object[] {
                     nRepID,
                     nBaseRevision,
                     nTargetRevision});
         // rd is a single VaultRepositoryDelta object, not an array. The serializer rebuilds it
         // from the reply element before this cast runs.
         rd = ((VaultLib.VaultRepositoryDelta)(results[1]));
         return ((int)(results[0]));
      }
      
      /// <summary>
      /// Starts the delta request without blocking. The delta is only available later, through
      /// EndGetRepositoryDeltaForFolderExport.
      /// </summary>
      public System.IAsyncResult BeginGetRepositoryDeltaForFolderExport(int nRepID, long nBaseRevision, long nTargetRevision, System.AsyncCallback callback, object asyncState) {
         return this.BeginInvoke("GetRepositoryDeltaForFolderExport", new object[] {
                     nRepID,
                     nBaseRevision,
                     nTargetRevision}, callback, asyncState);
      }

      /// <summary>
      /// Reads rd from slot 1 after EndInvoke returns. If the call failed, EndInvoke throws before
      /// any cast is reached.
      /// </summary>
      public int EndGetRepositoryDeltaForFolderExport(System.IAsyncResult asyncResult, out VaultLib.VaultRepositoryDelta rd) {
         object[] results = this.EndInvoke(asyncResult);
         rd = ((VaultLib.VaultRepositoryDelta)(results[1]));
         return ((int)(results[0]));
      }

      /// <summary>
      /// Forwards with a null user state.
      /// </summary>
      public void GetRepositoryDeltaForFolderExportAsync(int nRepID, long nBaseRevision, long nTargetRevision) {
         this.GetRepositoryDeltaForFolderExportAsync(nRepID, nBaseRevision, nTargetRevision, null);
      }

      /// <summary>
      /// Creates the completion delegate on the first call only. Replies are delivered through
      /// OnGetRepositoryDeltaForFolderExportOperationCompleted.
      /// </summary>
      public void GetRepositoryDeltaForFolderExportAsync(int nRepID, long nBaseRevision, long nTargetRevision, object userState) {
         if ((this.GetRepositoryDeltaForFolderExportOperationCompleted == null)) {
             this.GetRepositoryDeltaForFolderExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetRepositoryDeltaForFolderExportOperationCompleted);
         }
         this.InvokeAsync("GetRepositoryDeltaForFolderExport", new object[] {
                     nRepID,
                     nBaseRevision,
                     nTargetRevision}, this.GetRepositoryDeltaForFolderExportOperationCompleted, userState);
      }
      
      private void OnGetRepositoryDeltaForFolderExportOperationCompleted(object arg) {
         // The handler for this operation is getRepositoryDeltaForFolderExportCompleted. With no subscriber, the completed result is
         // thrown away.
         if ((this.getRepositoryDeltaForFolderExportCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results holds the status and the delta in the blocking call's slot order. Error,
            // Cancelled and UserState are copied unchanged.
            this.getRepositoryDeltaForFolderExportCompleted(this, new GetRepositoryDeltaForFolderExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
         }
      }
      
      /// <summary>
      /// Same header and contract rules as the other operations; this one takes two inputs.
      /// </summary>
      [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetLabelPromotionsForFolderExport", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
      public int GetLabelPromotionsForFolderExport(int nRepID, long nLabelID, out VaultLib.VaultLabelPromotion[] vlpPromotions) {
         // Sends only the repository ID and the label ID. The promotions array comes back in slot
         // 1.
         object[] results = this.Invoke("GetLabelPromotionsForFolderExport", new object[] {
                     nRepID,
                     nLabelID});
         // A null slot gives a null array, so callers should check before iterating.
         vlpPromotions = ((VaultLib.VaultLabelPromotion[])(results[1]));
         return ((int)(results[0]));
      }
      
      /// <summary>
      /// Sends the same two inputs without blocking. The promotions are read by
      /// EndGetLabelPromotionsForFolderExport.
      /// </summary>
      public System.IAsyncResult BeginGetLabelPromotionsForFolderExport(int nRepID, long nLabelID, System.AsyncCallback callback, object asyncState) {
         return this.BeginInvoke("GetLabelPromotionsForFolderExport", new object[] {
                     nRepID,
                     nLabelID}, callback, asyncState);
      }

      /// <summary>
      /// Uses the same layout as the blocking form: the status in slot 0 and the array in slot 1.
      /// </summary>
      public int EndGetLabelPromotionsForFolderExport(System.IAsyncResult asyncResult, out VaultLib.VaultLabelPromotion[] vlpPromotions) {
         object[] results = this.EndInvoke(asyncResult);
         vlpPromotions = ((VaultLib.VaultLabelPromotion[])(results[1]));
         return ((int)(results[0]));
      }

      /// <summary>
      /// Forwards with a null user state.
      /// </summary>
      public void GetLabelPromotionsForFolderExportAsync(int nRepID, long nLabelID) {
          this.GetLabelPromotionsForFolderExportAsync(nRepID, nLabelID, null);
      }

      /// <summary>
      /// Lazily creates the per-operation delegate and then passes userState through unchanged.
      /// </summary>
      public void GetLabelPromotionsForFolderExportAsync(int nRepID, long nLabelID, object userState) {
         if ((this.GetLabelPromotionsForFolderExportOperationCompleted == null)) {
             this.GetLabelPromotionsForFolderExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLabelPromotionsForFolderExportOperationCompleted);
         }
         this.InvokeAsync("GetLabelPromotionsForFolderExport", new object[] {
                     nRepID,
                     nLabelID}, this.GetLabelPromotionsForFolderExportOperationCompleted, userState);
      }
      
      private void OnGetLabelPromotionsForFolderExportOperationCompleted(object arg) {
         // The handler for this operation is getLabelPromotionsForFolderExportCompleted.
         if ((this.getLabelPromotionsForFolderExportCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results is the status plus the promotions array. It reaches the handler only as part
            // of these event args.
            this.getLabelPromotionsForFolderExportCompleted(this, new GetLabelPromotionsForFolderExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
         }
      }
      
      /// <summary>
      /// Despite the name, this is a blocking call. Begin is part of the operation name, which is
      /// why the non-blocking start of it is BeginBeginLabelQueryForFolderExport.
      /// </summary>
      [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/BeginLabelQueryForFolderExport", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
      public int BeginLabelQueryForFolderExport(int nRepID, short nLabelTreeType, string strItemPath, long nObjID, bool bGetRecursive, bool bGetInherited, ushort nObjTypeFlags, long nRowLimit, out long nRowsRetrieved, out long nRowsRetrievedRecursive, out string strQryToken) {
         // Eight inputs are sent in declaration order. nLabelTreeType goes out as a short and
         // nObjTypeFlags as an unsigned short, and nRowLimit is sent as given.
         object[] results = this.Invoke("BeginLabelQueryForFolderExport", new object[] {
                     nRepID,
                     nLabelTreeType,
                     strItemPath,
                     nObjID,
                     bGetRecursive,
                     bGetInherited,
                     nObjTypeFlags,
                     nRowLimit});
         // Slots 1 and 2 hold the two row counts and slot 3 holds the token, matching the order
         // the out parameters are declared.
         nRowsRetrieved = ((long)(results[1]));
         nRowsRetrievedRecursive = ((long)(results[2]));
         // Nothing in this class stores the token; it reaches the caller only through strQryToken.
         strQryToken = ((string)(results[3]));
         return ((int)(results[0]));
      }
      
      /// <summary>
      /// The operation string passed to BeginInvoke is BeginLabelQueryForFolderExport, the blocking
      /// method's name, not this method's own name, because Invoke-style lookups go by operation
      /// name.
      /// </summary>
      public System.IAsyncResult BeginBeginLabelQueryForFolderExport(int nRepID, short nLabelTreeType, string strItemPath, long nObjID, bool bGetRecursive, bool bGetInherited, ushort nObjTypeFlags, long nRowLimit, System.AsyncCallback callback, object asyncState) {
         return this.BeginInvoke("BeginLabelQueryForFolderExport", new object[] {
                     nRepID,
                     nLabelTreeType,
                     strItemPath,
                     nObjID,
                     bGetRecursive,
                     bGetInherited,
                     nObjTypeFlags,
                     nRowLimit}, callback, asyncState);
      }

      /// <summary>
      /// Unpacks the two counts and the token from slots 1 to 3, in the same order as the blocking
      /// form.
      /// </summary>
      public int EndBeginLabelQueryForFolderExport(System.IAsyncResult asyncResult, out long nRowsRetrieved, out long nRowsRetrievedRecursive, out string strQryToken) {
         object[] results = this.EndInvoke(asyncResult);
         nRowsRetrieved = ((long)(results[1]));
         nRowsRetrievedRecursive = ((long)(results[2]));
         strQryToken = ((string)(results[3]));
         return ((int)(results[0]));
      }

      /// <summary>
      /// Forwards with a null user state.
      /// </summary>
      public void BeginLabelQueryForFolderExportAsync(int nRepID, short nLabelTreeType, string strItemPath, long nObjID, bool bGetRecursive, bool bGetInherited, ushort nObjTypeFlags, long nRowLimit) {
          this.BeginLabelQueryForFolderExportAsync(nRepID, nLabelTreeType, strItemPath, nObjID, bGetRecursive, bGetInherited, nObjTypeFlags, nRowLimit, null);
      }

      /// <summary>
      /// The delegate is created once per instance. All eight inputs are then boxed into the
      /// request in declaration order.
      /// </summary>
      public void BeginLabelQueryForFolderExportAsync(int nRepID, short nLabelTreeType, string strItemPath, long nObjID, bool bGetRecursive, bool bGetInherited, ushort nObjTypeFlags, long nRowLimit, object userState) {
         if ((this.BeginLabelQueryForFolderExportOperationCompleted == null)) {
             this.BeginLabelQueryForFolderExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBeginLabelQueryForFolderExportOperationCompleted);
         }
         this.InvokeAsync("BeginLabelQueryForFolderExport", new object[] {
                     nRepID,
                     nLabelTreeType,
                     strItemPath,
                     nObjID,
                     bGetRecursive,
                     bGetInherited,
                     nObjTypeFlags,
                     nRowLimit}, this.BeginLabelQueryForFolderExportOperationCompleted, userState);
      }
      
      private void OnBeginLabelQueryForFolderExportOperationCompleted(object arg) {
         // The handler for this operation is beginLabelQueryForFolderExportCompleted.
         if ((this.beginLabelQueryForFolderExportCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results holds the status, the two counts and the token. A handler should check Error
            // before reading them.
            this.beginLabelQueryForFolderExportCompleted(this, new BeginLabelQueryForFolderExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
         }
      }
      
      /// <summary>
      /// The one import operation in this group; it carries the same header and contract attributes
      /// as the export calls.
      /// </summary>
      [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/PromoteLabelItemsForFolderImport", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
      public int PromoteLabelItemsForFolderImport(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, ref VaultLib.VaultDateTime dtLastChange, out int nIdxFailed, out string strRootPathConflict) {
         // dtLastChange is ref: the caller's value is sent as the sixth request entry, and the
         // server's value replaces it from slot 1 of the reply. vlpi is sent as one array element.
         object[] results = this.Invoke("PromoteLabelItemsForFolderImport", new object[] {
                     nRepID,
                     strItemPath,
                     nLabelID,
                     strLabelName,
                     vlpi,
                     dtLastChange});
         // After the status in slot 0, the reply order is dtLastChange, then nIdxFailed, then
         // strRootPathConflict.
         dtLastChange = ((VaultLib.VaultDateTime)(results[1]));
         nIdxFailed = ((int)(results[2]));
         strRootPathConflict = ((string)(results[3]));
         // The status is returned only after all three outputs have been assigned. If a cast
         // fails, the method throws and none of the later outputs are set.
         return ((int)(results[0]));
      }
      
      /// <summary>
      /// In this form dtLastChange is only an input. The updated value comes back as an out
      /// parameter of EndPromoteLabelItemsForFolderImport.
      /// </summary>
      public System.IAsyncResult BeginPromoteLabelItemsForFolderImport(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, VaultLib.VaultDateTime dtLastChange, System.AsyncCallback callback, object asyncState) {
         return this.BeginInvoke("PromoteLabelItemsForFolderImport", new object[] {
                     nRepID,
                     strItemPath,
                     nLabelID,
                     strLabelName,
                     vlpi,
                     dtLastChange}, callback, asyncState);
      }

      /// <summary>
      /// The parameter that is ref in the blocking form is out here, so the caller's original
      /// dtLastChange is not touched by this method.
      /// </summary>
      public int EndPromoteLabelItemsForFolderImport(System.IAsyncResult asyncResult, out VaultLib.VaultDateTime dtLastChange, out int nIdxFailed, out string strRootPathConflict) {
         object[] results = this.EndInvoke(asyncResult);
         dtLastChange = ((VaultLib.VaultDateTime)(results[1]));
         nIdxFailed = ((int)(results[2]));
         strRootPathConflict = ((string)(results[3]));
         return ((int)(results[0]));
      }

      /// <summary>
      /// Forwards with a null user state.
      /// </summary>
      public void PromoteLabelItemsForFolderImportAsync(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, VaultLib.VaultDateTime dtLastChange) {
          this.PromoteLabelItemsForFolderImportAsync(nRepID, strItemPath, nLabelID, strLabelName, vlpi, dtLastChange, null);
      }

      /// <summary>
      /// The dtLastChange passed here is sent, but the server's updated value reaches the caller
      /// only inside the completed event args.
      /// </summary>
      public void PromoteLabelItemsForFolderImportAsync(int nRepID, string strItemPath, long nLabelID, string strLabelName, VaultLib.VaultLabelPromotionItem[] vlpi, VaultLib.VaultDateTime dtLastChange, object userState) {
         if ((this.PromoteLabelItemsForFolderImportOperationCompleted == null)) {
             this.PromoteLabelItemsForFolderImportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPromoteLabelItemsForFolderImportOperationCompleted);
         }
         this.InvokeAsync("PromoteLabelItemsForFolderImport", new object[] {
                     nRepID,
                     strItemPath,
                     nLabelID,
                     strLabelName,
                     vlpi,
                     dtLastChange}, this.PromoteLabelItemsForFolderImportOperationCompleted, userState);
      }
      
      private void OnPromoteLabelItemsForFolderImportOperationCompleted(object arg) {
         // The handler for this operation is promoteLabelItemsForFolderImportCompleted.
         if ((this.promoteLabelItemsForFolderImportCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results holds the status, the new dtLastChange, nIdxFailed and strRootPathConflict.
            // Error, Cancelled and UserState are copied unchanged.
            this.promoteLabelItemsForFolderImportCompleted(this, new PromoteLabelItemsForFolderImportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
         }
      }
      
      /// <summary>
      /// Takes an array of folder IDs instead of a single ID. The two XmlArrayItem attributes are
      /// listed in the opposite order from GetInfoForFolderExport; that does not change the XML,
      /// because NestingLevel decides which level each one applies to.
      /// </summary>
      [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetInfoForIndirectFoldersExport", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
      public int GetInfoForIndirectFoldersExport(int nRepID, long nTxID, long[] arFolderObjIDs, out VaultLib.VaultFolderExportTxInfo[] arTxIDs, [System.Xml.Serialization.XmlArrayItemAttribute("ArrayOfString")] [System.Xml.Serialization.XmlArrayItemAttribute(NestingLevel=1)] out string[][] arBranchObjIDsTxIDs) {
         // Three inputs are sent, and arFolderObjIDs goes out as one array element.
         object[] results = this.Invoke("GetInfoForIndirectFoldersExport", new object[] {
                     nRepID,
                     nTxID,
                     arFolderObjIDs});
         // With no arObjIDs output, arTxIDs sits in slot 1 and the jagged array in slot 2, one
         // slot earlier than in GetInfoForFolderExport.
         arTxIDs = ((VaultLib.VaultFolderExportTxInfo[])(results[1]));
         arBranchObjIDsTxIDs = ((string[][])(results[2]));
         return ((int)(results[0]));
      }
      
      /// <summary>
      /// Sends the repository, transaction and folder IDs without blocking. The outputs come from
      /// EndGetInfoForIndirectFoldersExport.
      /// </summary>
      public System.IAsyncResult BeginGetInfoForIndirectFoldersExport(int nRepID, long nTxID, long[] arFolderObjIDs, System.AsyncCallback callback, object asyncState) {
         return this.BeginInvoke("GetInfoForIndirectFoldersExport", new object[] {
                     nRepID,
                     nTxID,
                     arFolderObjIDs}, callback, asyncState);
      }

      /// <summary>
      /// Reads slots 1 and 2, the same shifted layout as the blocking form.
      /// </summary>
      public int EndGetInfoForIndirectFoldersExport(System.IAsyncResult asyncResult, out VaultLib.VaultFolderExportTxInfo[] arTxIDs, out string[][] arBranchObjIDsTxIDs) {
         object[] results = this.EndInvoke(asyncResult);
         arTxIDs = ((VaultLib.VaultFolderExportTxInfo[])(results[1]));
         arBranchObjIDsTxIDs = ((string[][])(results[2]));
         return ((int)(results[0]));
      }

      /// <summary>
      /// Forwards with a null user state.
      /// </summary>
      public void GetInfoForIndirectFoldersExportAsync(int nRepID, long nTxID, long[] arFolderObjIDs) {
          this.GetInfoForIndirectFoldersExportAsync(nRepID, nTxID, arFolderObjIDs, null);
      }

      /// <summary>
      /// The delegate is created on the first call and kept for later calls to this operation.
      /// </summary>
      public void GetInfoForIndirectFoldersExportAsync(int nRepID, long nTxID, long[] arFolderObjIDs, object userState) {
         if ((this.GetInfoForIndirectFoldersExportOperationCompleted == null)) {
             this.GetInfoForIndirectFoldersExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetInfoForIndirectFoldersExportOperationCompleted);
         }
         this.InvokeAsync("GetInfoForIndirectFoldersExport", new object[] {
                     nRepID,
                     nTxID,
                     arFolderObjIDs}, this.GetInfoForIndirectFoldersExportOperationCompleted, userState);
      }
      
      private void OnGetInfoForIndirectFoldersExportOperationCompleted(object arg) {
         // The handler for this operation is getInfoForIndirectFoldersExportCompleted.
         if ((this.getInfoForIndirectFoldersExportCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results holds the status and the two arrays. A handler should check Error before
            // using them.
            this.getInfoForIndirectFoldersExportCompleted(this, new GetInfoForIndirectFoldersExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
         }
      }
      
      /// <summary>
      /// Same header and contract rules; this operation takes an object version ID together with a
      /// transaction ID.
      /// </summary>
      [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetParentPathsFromFolderEntriesByObjVerID", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
      public int GetParentPathsFromFolderEntriesByObjVerID(int nRepID, long nObjVerID, long nTxID, out VaultLib.VaultFolderDelta[] vfDeltas) {
         // The request has three entries. nObjVerID and nTxID are both long, so swapping them
         // would still compile.
         object[] results = this.Invoke("GetParentPathsFromFolderEntriesByObjVerID", new object[] {
                     nRepID,
                     nObjVerID,
                     nTxID});
         // Parent paths come back as one VaultFolderDelta array in slot 1, and a null slot gives a
         // null array.
         vfDeltas = ((VaultLib.VaultFolderDelta[])(results[1]));
         return ((int)(results[0]));
      }
      
      /// <summary>
      /// Starts the same lookup without blocking. The array is read later by
      /// EndGetParentPathsFromFolderEntriesByObjVerID.
      /// </summary>
      public System.IAsyncResult BeginGetParentPathsFromFolderEntriesByObjVerID(int nRepID, long nObjVerID, long nTxID, System.AsyncCallback callback, object asyncState) {
         return this.BeginInvoke("GetParentPathsFromFolderEntriesByObjVerID", new object[] {
                     nRepID,
                     nObjVerID,
                     nTxID}, callback, asyncState);
      }

      /// <summary>
      /// EndInvoke waits for the reply or rethrows its failure, then slot 1 is cast to the delta
      /// array.
      /// </summary>
      public int EndGetParentPathsFromFolderEntriesByObjVerID(System.IAsyncResult asyncResult, out VaultLib.VaultFolderDelta[] vfDeltas) {
         object[] results = this.EndInvoke(asyncResult);
         vfDeltas = ((VaultLib.VaultFolderDelta[])(results[1]));
         return ((int)(results[0]));
      }

      /// <summary>
      /// Forwards with a null user state.
      /// </summary>
      public void GetParentPathsFromFolderEntriesByObjVerIDAsync(int nRepID, long nObjVerID, long nTxID) {
          this.GetParentPathsFromFolderEntriesByObjVerIDAsync(nRepID, nObjVerID, nTxID, null);
      }

      /// <summary>
      /// Creates the completion delegate once; userState is passed through so concurrent lookups
      /// can be told apart.
      /// </summary>
      public void GetParentPathsFromFolderEntriesByObjVerIDAsync(int nRepID, long nObjVerID, long nTxID, object userState) {
         if ((this.GetParentPathsFromFolderEntriesByObjVerIDOperationCompleted == null)) {
             this.GetParentPathsFromFolderEntriesByObjVerIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetParentPathsFromFolderEntriesByObjVerIDOperationCompleted);
         }
         this.InvokeAsync("GetParentPathsFromFolderEntriesByObjVerID", new object[] {
                     nRepID,
                     nObjVerID,
                     nTxID}, this.GetParentPathsFromFolderEntriesByObjVerIDOperationCompleted, userState);
      }
      
      private void OnGetParentPathsFromFolderEntriesByObjVerIDOperationCompleted(object arg) {
         // The handler for this operation is getParentPathsFromFolderEntriesByObjVerIDCompleted.
         if ((this.getParentPathsFromFolderEntriesByObjVerIDCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results holds the status and the delta array, in the blocking call's layout.
            this.getParentPathsFromFolderEntriesByObjVerIDCompleted(this, new GetParentPathsFromFolderEntriesByObjVerIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
         }
      }
      
      /// <summary>
      /// Takes only two inputs but returns four outputs, the most of any operation in this class.
      /// </summary>
      [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
      [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetTxItemDetailForFolderExport", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
      public int GetTxItemDetailForFolderExport(int nRepID, long nTxID, out int nTxUserID, out string strTxUserLogin, out string strChangeSetComment, out VaultLib.VaultTxDetailHistoryItem[] vtdhiItems) {
         // Only the repository and transaction IDs are sent. The reply runs from slot 0 to slot 4.
         object[] results = this.Invoke("GetTxItemDetailForFolderExport", new object[] {
                     nRepID,
                     nTxID});
         // Slots 1 to 4 map to nTxUserID, strTxUserLogin, strChangeSetComment and vtdhiItems. If
         // the two string outputs were reordered without reordering these reads, the casts would
         // still succeed and the values would silently swap.
         nTxUserID = ((int)(results[1]));
         strTxUserLogin = ((string)(results[2]));
         strChangeSetComment = ((string)(results[3]));
         vtdhiItems = ((VaultLib.VaultTxDetailHistoryItem[])(results[4]));
         return ((int)(results[0]));
      }
      
      /// <summary>
      /// Sends the two IDs without blocking. All four outputs come back through
      /// EndGetTxItemDetailForFolderExport.
      /// </summary>
      public System.IAsyncResult BeginGetTxItemDetailForFolderExport(int nRepID, long nTxID, System.AsyncCallback callback, object asyncState) {
         return this.BeginInvoke("GetTxItemDetailForFolderExport", new object[] {
                     nRepID,
                     nTxID}, callback, asyncState);
      }

      /// <summary>
      /// Reads the four outputs from slots 1 to 4, in the same order as the blocking form.
      /// </summary>
      public int EndGetTxItemDetailForFolderExport(System.IAsyncResult asyncResult, out int nTxUserID, out string strTxUserLogin, out string strChangeSetComment, out VaultLib.VaultTxDetailHistoryItem[] vtdhiItems) {
         object[] results = this.EndInvoke(asyncResult);
         nTxUserID = ((int)(results[1]));
         strTxUserLogin = ((string)(results[2]));
         strChangeSetComment = ((string)(results[3]));
         vtdhiItems = ((VaultLib.VaultTxDetailHistoryItem[])(results[4]));
         return ((int)(results[0]));
      }

      /// <summary>
      /// Forwards with a null user state.
      /// </summary>
      public void GetTxItemDetailForFolderExportAsync(int nRepID, long nTxID) {
          this.GetTxItemDetailForFolderExportAsync(nRepID, nTxID, null);
      }

      /// <summary>
      /// The delegate field is filled on the first call only and is shared by every later call to
      /// this operation on the same instance.
      /// </summary>
      public void GetTxItemDetailForFolderExportAsync(int nRepID, long nTxID, object userState) {
         if ((this.GetTxItemDetailForFolderExportOperationCompleted == null)) {
             this.GetTxItemDetailForFolderExportOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTxItemDetailForFolderExportOperationCompleted);
         }
         this.InvokeAsync("GetTxItemDetailForFolderExport", new object[] {
                     nRepID,
                     nTxID}, this.GetTxItemDetailForFolderExportOperationCompleted, userState);
      }
      
      private void OnGetTxItemDetailForFolderExportOperationCompleted(object arg) {
         // The handler for this operation is getTxItemDetailForFolderExportCompleted. Like every On...Completed method here, it checks
         // for null before raising the event, so an unsubscribed call ends quietly.
         if ((this.getTxItemDetailForFolderExportCompleted != null)) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
            // Results holds the status and the four outputs in slot order. UserState identifies
            // which call finished when several are outstanding.
            this.getTxItemDetailForFolderExportCompleted(this, new GetTxItemDetailForFolderExportCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
         }
      }
   }
}
