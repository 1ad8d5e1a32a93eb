#region Using directives

using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using VaultLib;
using System.Management;

#endregion

namespace VaultClientNetLib.ClientService {
	[GeneratedCode("wsdl", "4.0.30319.1")]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "VaultServiceSoap", Namespace = "http://www.dorlaren.com/schemas/vault")]
	[XmlInclude(typeof (FindInFilesQuery))]
	[XmlInclude(typeof (VaultHistoryItemBase))]
	[XmlInclude(typeof (VaultFolderDelta[]))]
	[XmlInclude(typeof (VaultFSObjectIdentifier))]
	[XmlInclude(typeof (VaultFSObjectDelta))]
	public partial class VaultService : SoapHttpClientProtocol {

		private SendOrPostCallback ValidateServiceVersionsOperationCompleted;
		private SendOrPostCallback GetVersionInfoOperationCompleted;
		private SendOrPostCallback LoginOperationCompleted;
		private VaultAuth vaultAuthValueField;
		private SendOrPostCallback LogoutOperationCompleted;
		private SendOrPostCallback GetRepositoriesOperationCompleted;
		private SendOrPostCallback GetRepositoryInfoOperationCompleted;
		private SendOrPostCallback ListAllBranchPointsOperationCompleted;
		private SendOrPostCallback GetObjectVersionListOperationCompleted;
		private SendOrPostCallback GetUserListOperationCompleted;
		private SendOrPostCallback GetShelveSetUserListOperationCompleted;
		private SendOrPostCallback GetRepositoryStructureOperationCompleted;
		private SendOrPostCallback GetFolderStructureOperationCompleted;
		private SendOrPostCallback GetCheckOutListChangesOperationCompleted;
		private SendOrPostCallback BeginTxOperationCompleted;
		private SendOrPostCallback EndTxOperationCompleted;
		private SendOrPostCallback AddLabelImportOperationCompleted;
		private SendOrPostCallback UpdateLabelCommentOperationCompleted;
		private SendOrPostCallback BeginTxImportOperationCompleted;
		private SendOrPostCallback BlameRegionOperationCompleted;
		private SendOrPostCallback BeginDownloadFilesOperationCompleted;
		private SendOrPostCallback EndDownloadFilesOperationCompleted;
		private SendOrPostCallback CheckOutFilesOperationCompleted;
		private SendOrPostCallback UndoCheckOutOperationCompleted;
		private SendOrPostCallback GetUserOptionsOperationCompleted;
		private SendOrPostCallback GetUserOptionsExOperationCompleted;
		private SendOrPostCallback SetUserEmailOptionsOperationCompleted;
		private SendOrPostCallback GetUserEmailOptionsOperationCompleted;
		private SendOrPostCallback GetHistoryFavoritesOperationCompleted;
		private SendOrPostCallback GetHistoryFavoriteItemOperationCompleted;
		private SendOrPostCallback AddHistoryFavoriteOperationCompleted;
		private SendOrPostCallback DeleteHistoryFavoriteOperationCompleted;
		private SendOrPostCallback ModifyHistoryFavoriteOperationCompleted;
		private SendOrPostCallback SetUserOptionsOperationCompleted;
		private SendOrPostCallback SetUserOptionsAndNotificationCriteriaOperationCompleted;
		private SendOrPostCallback ListDeletedObjectsOperationCompleted;
		private SendOrPostCallback ReplaceLabelOperationCompleted;
		private SendOrPostCallback AddLabelOperationCompleted;
		private SendOrPostCallback CopyLabelOperationCompleted;
		private SendOrPostCallback DeleteLabelOperationCompleted;
		private SendOrPostCallback BeginHistoryFavoriteQueryOperationCompleted;
		private SendOrPostCallback BeginHistoryQueryOperationCompleted;
		private SendOrPostCallback GetHistoryQueryItemsOperationCompleted;
		private SendOrPostCallback EndHistoryQueryOperationCompleted;
		private SendOrPostCallback BeginVersionHistoryFavoriteQueryOperationCompleted;
		private SendOrPostCallback BeginVersionHistoryQueryOperationCompleted;
		private SendOrPostCallback GetVersionHistoryQueryItemsOperationCompleted;
		private SendOrPostCallback EndVersionHistoryQueryOperationCompleted;
		private SendOrPostCallback UpdateTxCommentOperationCompleted;
		private SendOrPostCallback GetTxItemDetailOperationCompleted;
		private SendOrPostCallback GetTransactionDetailOperationCompleted;
		private SendOrPostCallback ChangePasswordOperationCompleted;
		private SendOrPostCallback ListCloakedObjectsOperationCompleted;
		private SendOrPostCallback ListCloakedFoldersFilesOperationCompleted;
		private SendOrPostCallback CloakObjectOperationCompleted;
		private SendOrPostCallback CloakObjectsOperationCompleted;
		private SendOrPostCallback UnCloakObjectOperationCompleted;
		private SendOrPostCallback UnCloakObjectsOperationCompleted;
		private SendOrPostCallback GetRepositoryOptionsOperationCompleted;
		private SendOrPostCallback GetObjectPropertiesOperationCompleted;
		private SendOrPostCallback GetExtObjectPropertiesOperationCompleted;
		private SendOrPostCallback ListSerialNumsOperationCompleted;
		private SendOrPostCallback ListOldSerialNumsOperationCompleted;
		private SendOrPostCallback GetObjVerIDTreeRevOriginOperationCompleted;
		private SendOrPostCallback PingOperationCompleted;
		private SendOrPostCallback ValidateSessionOperationCompleted;
		private SendOrPostCallback BeginLabelQueryOperationCompleted;
		private SendOrPostCallback GetLabelQueryItemsOperationCompleted;
		private SendOrPostCallback EndLabelQueryOperationCompleted;
		private SendOrPostCallback BeginMergeBranchesHistoryQueryOperationCompleted;
		private SendOrPostCallback GetLabelStructureOperationCompleted;
		private SendOrPostCallback GetFolderEntriesOperationCompleted;
		private SendOrPostCallback PromoteLabelItemsOperationCompleted;
		private SendOrPostCallback ImportPromoteLabelItemsOperationCompleted;
		private SendOrPostCallback BeginDownloadLabelFilesOperationCompleted;
		private SendOrPostCallback FindVersionsByCRCsOperationCompleted;
		private SendOrPostCallback BlameOperationCompleted;
		private SendOrPostCallback SubscribeWatcherOperationCompleted;
		private SendOrPostCallback UnsubscribeWatcherOperationCompleted;
		private SendOrPostCallback ListWatchersOperationCompleted;
		private SendOrPostCallback GetPublicKeyOperationCompleted;
		private SendOrPostCallback BeginSaveShelveSetOperationCompleted;
		private SendOrPostCallback EndSaveShelveSetOperationCompleted;
		private SendOrPostCallback DeleteShelveSetOperationCompleted;
		private SendOrPostCallback GetShelveSetListOperationCompleted;
		private SendOrPostCallback RenameShelveSetOperationCompleted;
		private SendOrPostCallback GetShelveSetDetailsOperationCompleted;
		private SendOrPostCallback BeginDownloadShelvedFilesOperationCompleted;
		private SendOrPostCallback GetExternalPropertiesOperationCompleted;
		private SendOrPostCallback QueryExternalHistoryOperationCompleted;
		private SendOrPostCallback BeginDownloadExternalFilesOperationCompleted;
		private SendOrPostCallback GetIntegrationsOperationCompleted;
		private SendOrPostCallback SaveMergeMarkerOperationCompleted;
		private SendOrPostCallback FindInFilesByFolderOperationCompleted;
		private SendOrPostCallback FindInFilesByFileListOperationCompleted;
		private SendOrPostCallback FindLabelsOperationCompleted;
		private SendOrPostCallback GetPluginURLByNameOperationCompleted;
		private SendOrPostCallback AuthenticateWithNotificationServerOperationCompleted;
		private SendOrPostCallback GetNotificationCriteriaOptionsOperationCompleted;
		private SendOrPostCallback GetRepositoryStructureDeltaOperationCompleted;
		private SendOrPostCallback GetMergeBranchesCommentTemplateInfoOperationCompleted;
		private SendOrPostCallback GetTxItemsForListTxIDsOperationCompleted;
		private SendOrPostCallback GetFolderChangesArchiveDeltaOperationCompleted;
		private SendOrPostCallback SerializeOutCachedTreeOperationCompleted;
		private SendOrPostCallback GetFolderRollbackInfoOperationCompleted;
		private SendOrPostCallback GetMaxObjectVersionsOperationCompleted;
		private SendOrPostCallback FindObjVerIDChildrenInTreeStructureOperationCompleted;

		public VaultService() {
			Url = "http://localhost/VaultService/VaultService.asmx";
		}
		
		public VaultAuth VaultAuthValue {
			get { return this.vaultAuthValueField; }
			set { this.vaultAuthValueField = value; }
		}

		#region Synchronous operations

		[SoapDocumentMethod("http://www.dorlaren.com/schemas/vault/ValidateServiceVersions", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int[] ValidateServiceVersions(int[] clientVersions) {
			object[] results = this.Invoke("ValidateServiceVersions", new object[] {
						clientVersions});
			return ((int[])(results[0]));
		}

		[SoapDocumentMethod("http://www.dorlaren.com/schemas/vault/GetVersionInfo", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public void GetVersionInfo(ref VaultServiceVersionBase vsv) {
			object[] results = this.Invoke("GetVersionInfo", new object[] {
						vsv});
			vsv = ((VaultServiceVersionBase)(results[0]));
		}

		[SoapDocumentMethod("http://www.dorlaren.com/schemas/vault/Login", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int Login(string strHostname, bool bUseFullFiles, string username, string strEncryptedPassword, string strRMKey, out string strAuthToken) {
			object[] results = this.Invoke("Login", new object[] {
						strHostname,
						bUseFullFiles,
						username,
						strEncryptedPassword,
						strRMKey});
			strAuthToken = ((string)(results[1]));
			return ((int)(results[0]));
		}

		[SoapHeader("VaultAuthValue")]
		[SoapDocumentMethod("http://www.dorlaren.com/schemas/vault/Logout", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int Logout() {
			object[] results = this.Invoke("Logout", new object[0]);
			return ((int)(results[0]));
		}

		[SoapHeader("VaultAuthValue")]
		[SoapDocumentMethod("http://www.dorlaren.com/schemas/vault/GetRepositories", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int GetRepositories(ref VaultRepositoryInfo[] reps) {
			object[] results = this.Invoke("GetRepositories", new object[] {
						reps});
			reps = ((VaultRepositoryInfo[])(results[1]));
			return ((int)(results[0]));
		}

		[SoapHeader("VaultAuthValue")]
		[SoapDocumentMethod("http://www.dorlaren.com/schemas/vault/GetRepositoryInfo", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int GetRepositoryInfo(int nRepID, out VaultRepositoryInfo rep) {
			object[] results = this.Invoke("GetRepositoryInfo", new object[] {
						nRepID});
			rep = ((VaultRepositoryInfo)(results[1]));
			return ((int)(results[0]));
		}

		[SoapHeader("VaultAuthValue")]
		[SoapDocumentMethod("http://www.dorlaren.com/schemas/vault/ListAllBranchPoints", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int ListAllBranchPoints(int repid, ref VaultBranchPointInfo[] points) {
			object[] results = this.Invoke("ListAllBranchPoints", new object[] {
						repid,
						points});
			points = ((VaultBranchPointInfo[])(results[1]));
			return ((int)(results[0]));
		}

		[SoapHeader("VaultAuthValue")]
		[SoapDocumentMethod("http://www.dorlaren.com/schemas/vault/GetMaxObjectVersions", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int GetMaxObjectVersions(int nRepID, long[] nObjVerIDs, [XmlArrayItem("ArrayOfString")] [XmlArrayItem(NestingLevel = 1)] ref string[][] nv) {
			object[] results = this.Invoke("GetMaxObjectVersions", new object[] {
						nRepID,
						nObjVerIDs,
						nv});
			nv = ((string[][])(results[1]));
			return ((int)(results[0]));
		}

		[SoapHeader("VaultAuthValue")]
		[SoapDocumentMethod("http://www.dorlaren.com/schemas/vault/FindObjVerIDChildrenInTreeStructure", RequestNamespace = "http://www.dorlaren.com/schemas/vault", ResponseNamespace = "http://www.dorlaren.com/schemas/vault", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		public int FindObjVerIDChildrenInTreeStructure(int nRepID, long nTxID, long[] arObjVerIDs, out bool[] arFoundObjVerIDs) {
			object[] results = this.Invoke("FindObjVerIDChildrenInTreeStructure", new object[] {
						nRepID,
						nTxID,
						arObjVerIDs});
			arFoundObjVerIDs = ((bool[])(results[1]));
			return ((int)(results[0]));
		}

		#endregion

		#region Event Declarations

		public event ValidateServiceVersionsCompletedEventHandler ValidateServiceVersionsCompleted;
		public event GetVersionInfoCompletedEventHandler GetVersionInfoCompleted;
		public event LoginCompletedEventHandler LoginCompleted;
		public event LogoutCompletedEventHandler LogoutCompleted;
		public event GetRepositoriesCompletedEventHandler GetRepositoriesCompleted;
		public event GetRepositoryInfoCompletedEventHandler GetRepositoryInfoCompleted;
		public event ListAllBranchPointsCompletedEventHandler ListAllBranchPointsCompleted;
		public event GetObjectVersionListCompletedEventHandler GetObjectVersionListCompleted;
		public event GetUserListCompletedEventHandler GetUserListCompleted;
		public event GetShelveSetUserListCompletedEventHandler GetShelveSetUserListCompleted;
		public event GetRepositoryStructureCompletedEventHandler GetRepositoryStructureCompleted;
		public event GetFolderStructureCompletedEventHandler GetFolderStructureCompleted;
		public event GetCheckOutListChangesCompletedEventHandler GetCheckOutListChangesCompleted;
		#endregion
    }
}
