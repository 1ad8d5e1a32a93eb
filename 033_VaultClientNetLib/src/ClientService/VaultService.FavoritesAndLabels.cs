/*
 * Sends history-favorite, user-option, deleted-object and label operations to the server as SOAP
 * requests, and turns each response back into a return value. Most operations come in three
 * calling styles over one wire call: a blocking method built on Invoke, a Begin/End pair built on
 * BeginInvoke and EndInvoke, and an event-based XxxAsync method built on InvokeAsync. The event
 * style keeps one SendOrPostCallback field per operation. That field is created on first use and
 * then reused, and its private handler raises the matching Completed event only when a handler is
 * attached. Every response is read by position: element 0 is the int result, and for operations
 * with a ref parameter, element 1 is that parameter's new value. A Begin call must later be paired
 * with its End call on the same IAsyncResult to get the result or the error.
 */
#pragma warning disable 1591

namespace VaultClientNetLib.ClientService {
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;
    
    
    public partial class VaultService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Starts GetHistoryFavorites without blocking. vhFavs and bSendDetails go into the
        /// argument array in that order, and the order must match the parameters of the SOAP method
        /// of that name on this class, because InvokeAsync serializes the array against that
        /// signature by position.
        /// </summary>
        public void GetHistoryFavoritesAsync(VaultLib.VaultHistoryFavorite[] vhFavs, bool bSendDetails, object userState) {
            // The delegate is built once and cached in the field, so later calls reuse it. A plain
            // null check guards it; if two first calls race, each assigns an equivalent delegate
            // to the same handler.
            if ((this.GetHistoryFavoritesOperationCompleted == null)) {
                this.GetHistoryFavoritesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHistoryFavoritesOperationCompleted);
            }
            // InvokeAsync returns at once. The cached callback runs when the response or an error
            // arrives, and userState comes back unchanged as UserState in the completion
            // arguments, which lets a caller tell overlapping calls apart.
            this.InvokeAsync("GetHistoryFavorites", new object[] {
                        vhFavs,
                        bSendDetails}, this.GetHistoryFavoritesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the GetHistoryFavorites call finishes. arg is the InvokeCompletedEventArgs
        /// built by InvokeAsync, carrying the deserialized Results array, any Error, the Cancelled
        /// flag and the caller's UserState.
        /// </summary>
        private void OnGetHistoryFavoritesOperationCompleted(object arg) {
            // With no subscriber the completion is dropped, errors included, so a caller of the
            // Async method that never attaches a handler gets no signal of success or failure.
            if ((this.GetHistoryFavoritesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The untyped results are wrapped in this operation's own event-args type, and the
                // proxy instance itself is passed as the sender.
                this.GetHistoryFavoritesCompleted(this, new GetHistoryFavoritesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call for GetHistoryFavoriteItem. The SoapHeader attribute sends the member
        /// named VaultAuthValue as a SOAP header. The literal, wrapped binding puts nFavID and
        /// vhFav inside one element named after the operation, in the vault request namespace.
        /// Because vhFav is ref, it is both sent to the server and replaced by the copy the server
        /// returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/GetHistoryFavoriteItem", RequestNamespace=
            "http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetHistoryFavoriteItem(int nFavID, ref VaultLib.VaultHistoryFavorite vhFav) {
            // The string must match this method's own name, because Invoke looks up the method's
            // SOAP metadata by that name. SOAP faults and transport errors are thrown from here
            // rather than turned into a return code.
            object[] results = this.Invoke("GetHistoryFavoriteItem", new object[] {
                        nFavID,
                        vhFav});
            // results[1] is the returned favorite. For example, a response of [0, fav] sets the
            // caller's variable to fav and returns 0; the caller's earlier reference is
            // overwritten either way.
            vhFav = ((VaultLib.VaultHistoryFavorite)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Begin form of GetHistoryFavoriteItem. vhFav is passed by value here because the updated
        /// copy can only be handed back later, through EndGetHistoryFavoriteItem called with the
        /// IAsyncResult this method returns.
        /// </summary>
        public System.IAsyncResult BeginGetHistoryFavoriteItem(int nFavID, VaultLib.VaultHistoryFavorite vhFav, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetHistoryFavoriteItem", new object[] {
                        nFavID,
                        vhFav}, callback, asyncState);
        }
        
        /// <summary>
        /// Blocks until the call started by BeginGetHistoryFavoriteItem has completed. An error
        /// from that call is rethrown here, and the out vhFav is filled from results[1] exactly as
        /// the blocking method does.
        /// </summary>
        public int EndGetHistoryFavoriteItem(System.IAsyncResult asyncResult, out VaultLib.VaultHistoryFavorite vhFav) {
            object[] results = this.EndInvoke(asyncResult);
            vhFav = ((VaultLib.VaultHistoryFavorite)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void GetHistoryFavoriteItemAsync(int nFavID, VaultLib.VaultHistoryFavorite vhFav) {
            this.GetHistoryFavoriteItemAsync(nFavID, vhFav, null);
        }
        
        /// <summary>
        /// Event-based form. vhFav is sent by value, and its updated copy travels back inside the
        /// Results array given to GetHistoryFavoriteItemCompleted rather than through a parameter.
        /// </summary>
        public void GetHistoryFavoriteItemAsync(int nFavID, VaultLib.VaultHistoryFavorite vhFav, object userState) {
            if ((this.GetHistoryFavoriteItemOperationCompleted == null)) {
                this.GetHistoryFavoriteItemOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetHistoryFavoriteItemOperationCompleted);
            }
            this.InvokeAsync("GetHistoryFavoriteItem", new object[] {
                        nFavID,
                        vhFav}, this.GetHistoryFavoriteItemOperationCompleted, userState);
        }
        
        /// <summary>
        /// When a handler is attached, the whole Results array goes to the event-args constructor:
        /// the int result at index 0 and the returned favorite at index 1.
        /// </summary>
        private void OnGetHistoryFavoriteItemOperationCompleted(object arg) {
            if ((this.GetHistoryFavoriteItemCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetHistoryFavoriteItemCompleted(this, new GetHistoryFavoriteItemCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends the single favorite hfv and returns the int from element 0.
        /// There is no ref parameter, so nothing the server returns is copied back into hfv.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AddHistoryFavorite", RequestNamespace=
            "http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddHistoryFavorite(VaultLib.VaultHistoryFavorite hfv) {
            // The array has exactly one element, matching the method's single parameter. Adding a
            // parameter to the signature means adding it here at the same position.
            object[] results = this.Invoke("AddHistoryFavorite", new object[] {
                        hfv});
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts AddHistoryFavorite and returns the handle that EndAddHistoryFavorite needs.
        /// </summary>
        public System.IAsyncResult BeginAddHistoryFavorite(VaultLib.VaultHistoryFavorite hfv, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddHistoryFavorite", new object[] {
                        hfv}, callback, asyncState);
        }
        
        /// <summary>
        /// Only element 0 is read, since this operation returns no out value. Any error from the
        /// call is rethrown here.
        /// </summary>
        public int EndAddHistoryFavorite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void AddHistoryFavoriteAsync(VaultLib.VaultHistoryFavorite hfv) {
            this.AddHistoryFavoriteAsync(hfv, null);
        }
        
        /// <summary>
        /// Caches the completion delegate on first use, then queues the request; the result arrives
        /// through AddHistoryFavoriteCompleted.
        /// </summary>
        public void AddHistoryFavoriteAsync(VaultLib.VaultHistoryFavorite hfv, object userState) {
            if ((this.AddHistoryFavoriteOperationCompleted == null)) {
                this.AddHistoryFavoriteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddHistoryFavoriteOperationCompleted);
            }
            this.InvokeAsync("AddHistoryFavorite", new object[] {
                        hfv}, this.AddHistoryFavoriteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the result when no handler is attached; otherwise it wraps the result as
        /// AddHistoryFavoriteCompletedEventArgs.
        /// </summary>
        private void OnAddHistoryFavoriteOperationCompleted(object arg) {
            if ((this.AddHistoryFavoriteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddHistoryFavoriteCompleted(this, new AddHistoryFavoriteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that takes an array of favorite IDs, so several favorites go in one
        /// request. The array is sent whole and in order, and a single int comes back for the whole
        /// request.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/DeleteHistoryFavorite", RequestNamespace=
            "http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteHistoryFavorite(int[] nFavIDs) {
            // new object[] { nFavIDs } makes a one-element array whose only element is the int[],
            // which is how Invoke expects a single array parameter.
            object[] results = this.Invoke("DeleteHistoryFavorite", new object[] {
                        nFavIDs});
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts DeleteHistoryFavorite with the whole ID array as one argument.
        /// </summary>
        public System.IAsyncResult BeginDeleteHistoryFavorite(int[] nFavIDs, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteHistoryFavorite", new object[] {
                        nFavIDs}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns the single int for the whole batch, or rethrows the call's error.
        /// </summary>
        public int EndDeleteHistoryFavorite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void DeleteHistoryFavoriteAsync(int[] nFavIDs) {
            this.DeleteHistoryFavoriteAsync(nFavIDs, null);
        }
        
        /// <summary>
        /// Caches the delegate on first use and sends the ID array without blocking.
        /// </summary>
        public void DeleteHistoryFavoriteAsync(int[] nFavIDs, object userState) {
            if ((this.DeleteHistoryFavoriteOperationCompleted == null)) {
                this.DeleteHistoryFavoriteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteHistoryFavoriteOperationCompleted);
            }
            this.InvokeAsync("DeleteHistoryFavorite", new object[] {
                        nFavIDs}, this.DeleteHistoryFavoriteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome to DeleteHistoryFavoriteCompleted only if a handler is attached.
        /// </summary>
        private void OnDeleteHistoryFavoriteOperationCompleted(object arg) {
            if ((this.DeleteHistoryFavoriteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteHistoryFavoriteCompleted(this, new DeleteHistoryFavoriteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call with the same shape as AddHistoryFavorite but a different SOAP action. hfv
        /// is sent, and only the int result is returned.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ModifyHistoryFavorite", RequestNamespace=
            "http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ModifyHistoryFavorite(VaultLib.VaultHistoryFavorite hfv) {
            // The operation name here must stay in step with the method's own name for Invoke to
            // find its metadata.
            object[] results = this.Invoke("ModifyHistoryFavorite", new object[] {
                        hfv});
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts ModifyHistoryFavorite; pair it with EndModifyHistoryFavorite.
        /// </summary>
        public System.IAsyncResult BeginModifyHistoryFavorite(VaultLib.VaultHistoryFavorite hfv, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ModifyHistoryFavorite", new object[] {
                        hfv}, callback, asyncState);
        }
        
        /// <summary>
        /// Reads element 0 as the result, or rethrows the call's error.
        /// </summary>
        public int EndModifyHistoryFavorite(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void ModifyHistoryFavoriteAsync(VaultLib.VaultHistoryFavorite hfv) {
            this.ModifyHistoryFavoriteAsync(hfv, null);
        }
        
        /// <summary>
        /// Caches the delegate on first use and sends hfv without blocking.
        /// </summary>
        public void ModifyHistoryFavoriteAsync(VaultLib.VaultHistoryFavorite hfv, object userState) {
            if ((this.ModifyHistoryFavoriteOperationCompleted == null)) {
                this.ModifyHistoryFavoriteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnModifyHistoryFavoriteOperationCompleted);
            }
            this.InvokeAsync("ModifyHistoryFavorite", new object[] {
                        hfv}, this.ModifyHistoryFavoriteOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ModifyHistoryFavoriteCompleted when a handler is attached; otherwise the result
        /// is discarded.
        /// </summary>
        private void OnModifyHistoryFavoriteOperationCompleted(object arg) {
            if ((this.ModifyHistoryFavoriteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ModifyHistoryFavoriteCompleted(this, new ModifyHistoryFavoriteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends nCategoryID and the two string arrays names and values as three
        /// separate wrapped elements, in that order. This method does not check the two arrays
        /// against each other before sending.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/SetUserOptions", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetUserOptions(int nCategoryID, string[] names, string[] values) {
            // The three arguments keep the signature's order; swapping names and values here would
            // send each array under the other's element.
            object[] results = this.Invoke("SetUserOptions", new object[] {
                        nCategoryID,
                        names,
                        values});
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts SetUserOptions with the same three arguments in the same order.
        /// </summary>
        public System.IAsyncResult BeginSetUserOptions(int nCategoryID, string[] names, string[] values, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUserOptions", new object[] {
                        nCategoryID,
                        names,
                        values}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns element 0 of the response, or rethrows the call's error.
        /// </summary>
        public int EndSetUserOptions(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void SetUserOptionsAsync(int nCategoryID, string[] names, string[] values) {
            this.SetUserOptionsAsync(nCategoryID, names, values, null);
        }
        
        /// <summary>
        /// Caches the delegate on first use and queues the three-argument request.
        /// </summary>
        public void SetUserOptionsAsync(int nCategoryID, string[] names, string[] values, object userState) {
            if ((this.SetUserOptionsOperationCompleted == null)) {
                this.SetUserOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserOptionsOperationCompleted);
            }
            this.InvokeAsync("SetUserOptions", new object[] {
                        nCategoryID,
                        names,
                        values}, this.SetUserOptionsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the outcome to SetUserOptionsCompleted only when a handler is attached.
        /// </summary>
        private void OnSetUserOptionsOperationCompleted(object arg) {
            if ((this.SetUserOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetUserOptionsCompleted(this, new SetUserOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the SetUserOptions arguments together with a repository ID and an
        /// UpdateNotificationCriteriaOptions value, so options and criteria go in one request.
        /// nRepID comes first, before nCategoryID, matching the signature.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/SetUserOptionsAndNotificationCriteria", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int SetUserOptionsAndNotificationCriteria(int nRepID, int nCategoryID, string[] names, string[] values, VaultLib.UpdateNotificationCriteriaOptions unco) {
            // All five arguments go in signature order: nRepID, nCategoryID, names, values, unco.
            object[] results = this.Invoke("SetUserOptionsAndNotificationCriteria", new object[] {
                        nRepID,
                        nCategoryID,
                        names,
                        values,
                        unco});
            return ((int)(results[0]));
        }

        /// <summary>
        /// Begin form with the same five arguments; the result is read in
        /// EndSetUserOptionsAndNotificationCriteria.
        /// </summary>
        public System.IAsyncResult BeginSetUserOptionsAndNotificationCriteria(int nRepID, int nCategoryID, string[] names, string[] values, VaultLib.UpdateNotificationCriteriaOptions unco, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("SetUserOptionsAndNotificationCriteria", new object[] {
                        nRepID,
                        nCategoryID,
                        names,
                        values,
                        unco}, callback, asyncState);
        }
        
        /// <summary>
        /// Only element 0 is read, since nothing is returned by reference.
        /// </summary>
        public int EndSetUserOptionsAndNotificationCriteria(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void SetUserOptionsAndNotificationCriteriaAsync(int nRepID, int nCategoryID, string[] names, string[] values, VaultLib.UpdateNotificationCriteriaOptions unco) {
            this.SetUserOptionsAndNotificationCriteriaAsync(nRepID, nCategoryID, names, values, unco, null);
        }
        
        /// <summary>
        /// Caches the delegate on first use and sends the five-argument request without blocking.
        /// </summary>
        public void SetUserOptionsAndNotificationCriteriaAsync(int nRepID, int nCategoryID, string[] names, string[] values, VaultLib.UpdateNotificationCriteriaOptions unco, object userState) {
            if ((this.SetUserOptionsAndNotificationCriteriaOperationCompleted == null)) {
                this.SetUserOptionsAndNotificationCriteriaOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetUserOptionsAndNotificationCriteriaOperationCompleted);
            }
            this.InvokeAsync("SetUserOptionsAndNotificationCriteria", new object[] {
                        nRepID,
                        nCategoryID,
                        names,
                        values,
                        unco}, this.SetUserOptionsAndNotificationCriteriaOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SetUserOptionsAndNotificationCriteriaCompleted when a handler is attached.
        /// </summary>
        private void OnSetUserOptionsAndNotificationCriteriaOperationCompleted(object arg) {
            if ((this.SetUserOptionsAndNotificationCriteriaCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetUserOptionsAndNotificationCriteriaCompleted(this, new SetUserOptionsAndNotificationCriteriaCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends a repository ID, a directory path and the recursive flag, and
        /// receives the deleted objects through deletedlist. Because deletedlist is ref, the array
        /// the caller passes in is also serialized into the request before it is replaced.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ListDeletedObjects", RequestNamespace=
            "http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ListDeletedObjects(int nRepID, string directoryPath, bool recursive, ref VaultLib.VaultDeletedObject[] deletedlist) {
            // deletedlist is the fourth argument here, yet its returned value is read from element
            // 1, because the response holds only the return value followed by ref and out
            // parameters.
            object[] results = this.Invoke("ListDeletedObjects", new object[] {
                        nRepID,
                        directoryPath,
                        recursive,
                        deletedlist});
            // Replaces the caller's array reference outright; the old contents are not merged. If
            // element 1 is null, the caller's variable becomes null.
            deletedlist = ((VaultLib.VaultDeletedObject[])(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Sends deletedlist as given; the returned list is read only in EndListDeletedObjects.
        /// </summary>
        public System.IAsyncResult BeginListDeletedObjects(int nRepID, string directoryPath, bool recursive, VaultLib.VaultDeletedObject[] deletedlist, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ListDeletedObjects", new object[] {
                        nRepID,
                        directoryPath,
                        recursive,
                        deletedlist}, callback, asyncState);
        }
        
        /// <summary>
        /// Fills the out list from results[1] and returns element 0, or rethrows the call's error.
        /// </summary>
        public int EndListDeletedObjects(System.IAsyncResult asyncResult, out VaultLib.VaultDeletedObject[] deletedlist) {
            object[] results = this.EndInvoke(asyncResult);
            deletedlist = ((VaultLib.VaultDeletedObject[])(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void ListDeletedObjectsAsync(int nRepID, string directoryPath, bool recursive, VaultLib.VaultDeletedObject[] deletedlist) {
            this.ListDeletedObjectsAsync(nRepID, directoryPath, recursive, deletedlist, null);
        }
        
        /// <summary>
        /// Event-based form: the returned list reaches ListDeletedObjectsCompleted inside the
        /// Results array, not through deletedlist.
        /// </summary>
        public void ListDeletedObjectsAsync(int nRepID, string directoryPath, bool recursive, VaultLib.VaultDeletedObject[] deletedlist, object userState) {
            if ((this.ListDeletedObjectsOperationCompleted == null)) {
                this.ListDeletedObjectsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnListDeletedObjectsOperationCompleted);
            }
            this.InvokeAsync("ListDeletedObjects", new object[] {
                        nRepID,
                        directoryPath,
                        recursive,
                        deletedlist}, this.ListDeletedObjectsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards Results, Error, Cancelled and UserState only when a handler is attached.
        /// </summary>
        private void OnListDeletedObjectsOperationCompleted(object arg) {
            if ((this.ListDeletedObjectsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ListDeletedObjectsCompleted(this, new ListDeletedObjectsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends nRepID and a VaultReplaceLabelItem. Because vLabel is ref, the
        /// caller's item is replaced by the one in element 1 of the response.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/ReplaceLabel", RequestNamespace=
            "http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ReplaceLabel(int nRepID, ref VaultLib.VaultReplaceLabelItem vLabel) {
            // Argument order is nRepID then vLabel, matching the signature.
            object[] results = this.Invoke("ReplaceLabel", new object[] {
                        nRepID,
                        vLabel});
            // For example, a response of [r, item] returns r and sets the caller's vLabel to item.
            vLabel = ((VaultLib.VaultReplaceLabelItem)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// vLabel is passed by value; its updated copy comes back only from EndReplaceLabel.
        /// </summary>
        public System.IAsyncResult BeginReplaceLabel(int nRepID, VaultLib.VaultReplaceLabelItem vLabel, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ReplaceLabel", new object[] {
                        nRepID,
                        vLabel}, callback, asyncState);
        }
        
        /// <summary>
        /// Sets the out vLabel from results[1] and returns element 0, or rethrows the call's error.
        /// </summary>
        public int EndReplaceLabel(System.IAsyncResult asyncResult, out VaultLib.VaultReplaceLabelItem vLabel) {
            object[] results = this.EndInvoke(asyncResult);
            vLabel = ((VaultLib.VaultReplaceLabelItem)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void ReplaceLabelAsync(int nRepID, VaultLib.VaultReplaceLabelItem vLabel) {
            this.ReplaceLabelAsync(nRepID, vLabel, null);
        }
        
        /// <summary>
        /// Caches the delegate on first use; the updated label travels back in the Results array
        /// given to ReplaceLabelCompleted.
        /// </summary>
        public void ReplaceLabelAsync(int nRepID, VaultLib.VaultReplaceLabelItem vLabel, object userState) {
            if ((this.ReplaceLabelOperationCompleted == null)) {
                this.ReplaceLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnReplaceLabelOperationCompleted);
            }
            this.InvokeAsync("ReplaceLabel", new object[] {
                        nRepID,
                        vLabel}, this.ReplaceLabelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Drops the outcome when no handler is attached.
        /// </summary>
        private void OnReplaceLabelOperationCompleted(object arg) {
            if ((this.ReplaceLabelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ReplaceLabelCompleted(this, new ReplaceLabelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends nRepID and a VaultLabelItem, then replaces the caller's vLabel
        /// with the server's copy and returns the int result.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/AddLabel", RequestNamespace=
            "http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int AddLabel(int nRepID, ref VaultLib.VaultLabelItem vLabel) {
            // Two arguments in signature order; the response is expected as the result followed by
            // vLabel.
            object[] results = this.Invoke("AddLabel", new object[] {
                        nRepID,
                        vLabel});
            // Overwrites the caller's label with the returned one, so values the server fills in
            // become visible through the same variable.
            vLabel = ((VaultLib.VaultLabelItem)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Begin form; the returned label is available only through EndAddLabel.
        /// </summary>
        public System.IAsyncResult BeginAddLabel(int nRepID, VaultLib.VaultLabelItem vLabel, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("AddLabel", new object[] {
                        nRepID,
                        vLabel}, callback, asyncState);
        }
        
        /// <summary>
        /// Sets the out vLabel from results[1] and returns element 0, or rethrows the call's error.
        /// </summary>
        public int EndAddLabel(System.IAsyncResult asyncResult, out VaultLib.VaultLabelItem vLabel) {
            object[] results = this.EndInvoke(asyncResult);
            vLabel = ((VaultLib.VaultLabelItem)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void AddLabelAsync(int nRepID, VaultLib.VaultLabelItem vLabel) {
            this.AddLabelAsync(nRepID, vLabel, null);
        }
        
        /// <summary>
        /// Caches the delegate on first use and sends the label without blocking.
        /// </summary>
        public void AddLabelAsync(int nRepID, VaultLib.VaultLabelItem vLabel, object userState) {
            if ((this.AddLabelOperationCompleted == null)) {
                this.AddLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAddLabelOperationCompleted);
            }
            this.InvokeAsync("AddLabel", new object[] {
                        nRepID,
                        vLabel}, this.AddLabelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises AddLabelCompleted with the full Results array when a handler is attached.
        /// </summary>
        private void OnAddLabelOperationCompleted(object arg) {
            if ((this.AddLabelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AddLabelCompleted(this, new AddLabelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends nRepID, the source label name strSrcLabelName, the sub-path
        /// strLabelSubPath and vLabel, in that order. vLabel is the only value copied back.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/CopyLabel", RequestNamespace="http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CopyLabel(int nRepID, string strSrcLabelName, string strLabelSubPath, ref VaultLib.VaultLabelItem vLabel) {
            // The two strings are both plain strings, so swapping them here would go unnoticed at
            // compile time while sending each under the other's element.
            object[] results = this.Invoke("CopyLabel", new object[] {
                        nRepID,
                        strSrcLabelName,
                        strLabelSubPath,
                        vLabel});
            // vLabel is the fourth argument but comes back at index 1, after the return value at
            // index 0.
            vLabel = ((VaultLib.VaultLabelItem)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Begin form with the same four arguments in the same order.
        /// </summary>
        public System.IAsyncResult BeginCopyLabel(int nRepID, string strSrcLabelName, string strLabelSubPath, VaultLib.VaultLabelItem vLabel, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("CopyLabel", new object[] {
                        nRepID,
                        strSrcLabelName,
                        strLabelSubPath,
                        vLabel}, callback, asyncState);
        }
        
        /// <summary>
        /// Sets the out vLabel from results[1] and returns element 0, or rethrows the call's error.
        /// </summary>
        public int EndCopyLabel(System.IAsyncResult asyncResult, out VaultLib.VaultLabelItem vLabel) {
            object[] results = this.EndInvoke(asyncResult);
            vLabel = ((VaultLib.VaultLabelItem)(results[1]));
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void CopyLabelAsync(int nRepID, string strSrcLabelName, string strLabelSubPath, VaultLib.VaultLabelItem vLabel) {
            this.CopyLabelAsync(nRepID, strSrcLabelName, strLabelSubPath, vLabel, null);
        }
        
        /// <summary>
        /// Caches the delegate on first use and queues the four-argument request.
        /// </summary>
        public void CopyLabelAsync(int nRepID, string strSrcLabelName, string strLabelSubPath, VaultLib.VaultLabelItem vLabel, object userState) {
            if ((this.CopyLabelOperationCompleted == null)) {
                this.CopyLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCopyLabelOperationCompleted);
            }
            this.InvokeAsync("CopyLabel", new object[] {
                        nRepID,
                        strSrcLabelName,
                        strLabelSubPath,
                        vLabel}, this.CopyLabelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Forwards the outcome to CopyLabelCompleted only when a handler is attached.
        /// </summary>
        private void OnCopyLabelOperationCompleted(object arg) {
            if ((this.CopyLabelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CopyLabelCompleted(this, new CopyLabelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking call that sends nRepID, a 64-bit label ID and strItemPath, and returns only the
        /// int result. Because nLabelID is long, an ID beyond int range passes through intact, and
        /// an int ID widens to it implicitly.
        /// </summary>
        [System.Web.Services.Protocols.SoapHeaderAttribute("VaultAuthValue")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dorlaren.com/schemas/vault/DeleteLabel", RequestNamespace=
            "http://www.dorlaren.com/schemas/vault", ResponseNamespace="http://www.dorlaren.com/schemas/vault", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int DeleteLabel(int nRepID, long nLabelID, string strItemPath) {
            // Argument order is nRepID, nLabelID, strItemPath; nothing is returned by reference.
            object[] results = this.Invoke("DeleteLabel", new object[] {
                        nRepID,
                        nLabelID,
                        strItemPath});
            return ((int)(results[0]));
        }

        /// <summary>
        /// Begin form with the same three arguments; the result is read in EndDeleteLabel.
        /// </summary>
        public System.IAsyncResult BeginDeleteLabel(int nRepID, long nLabelID, string strItemPath, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("DeleteLabel", new object[] {
                        nRepID,
                        nLabelID,
                        strItemPath}, callback, asyncState);
        }
        
        /// <summary>
        /// Returns element 0, or rethrows the call's error.
        /// </summary>
        public int EndDeleteLabel(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((int)(results[0]));
        }

        /// <summary>
        /// Starts the call with a null userState.
        /// </summary>
        public void DeleteLabelAsync(int nRepID, long nLabelID, string strItemPath) {
            this.DeleteLabelAsync(nRepID, nLabelID, strItemPath, null);
        }
        
        /// <summary>
        /// Caches the delegate on first use and sends the request without blocking.
        /// </summary>
        public void DeleteLabelAsync(int nRepID, long nLabelID, string strItemPath, object userState) {
            if ((this.DeleteLabelOperationCompleted == null)) {
                this.DeleteLabelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteLabelOperationCompleted);
            }
            this.InvokeAsync("DeleteLabel", new object[] {
                        nRepID,
                        nLabelID,
                        strItemPath}, this.DeleteLabelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises DeleteLabelCompleted with the outcome when a handler is attached; otherwise the
        /// outcome is dropped.
        /// </summary>
        private void OnDeleteLabelOperationCompleted(object arg) {
            if ((this.DeleteLabelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteLabelCompleted(this, new DeleteLabelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
