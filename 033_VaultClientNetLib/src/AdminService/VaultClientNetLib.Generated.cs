namespace VaultClientNetLib.AdminService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.Web.Services;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="VaultAdminServiceSoap", Namespace="http://www.dorlaren.com/schemas/vault")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VaultLib.VaultFSObjectDelta))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VaultLib.VaultRequestItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VaultLib.VaultHistoryItemBase))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    public partial class VaultAdminService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetVersionInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback LoginOperationCompleted;
        
        private VaultLib.VaultAuth vaultAuthValueField;
        
        private System.Threading.SendOrPostCallback CheckDirectoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback LogoutOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRepositoriesOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRepositoryPropertiesOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddRepositoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditRepositoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteRepositoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddRightsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CopyRightsOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveRightsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListRightsByFolderOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListRightsByUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListRightsByGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListUsersOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteGroupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGroupDetailsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListGroupsForRepositoryOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListGroupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetRepositoryOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetServerEmailOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListServerEmailOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetServerOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListServerOptionsOperationCompleted;
        
        private System.Threading.SendOrPostCallback ListBackupsOperationCompleted;
        
        private System.Threading.SendOrPostCallback CreateBackupOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteBackupOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRSAKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback RestoreOperationCompleted;
        
        private System.Threading.SendOrPostCallback UndoCheckOutOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetConnectStringOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddSerialNumOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteSerialNumOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRepositoryUserAccessListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUserRepositoriesAccessListOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddRepositoryAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback RemoveRepositoryAccessOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterPluginNotificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback SetPluginNotificationTriggersOperationCompleted;
        
        private System.Threading.SendOrPostCallback UnregisterPluginNotificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddExternalSourceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPublicKeyOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInfoForFolderExportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetRepositoryDeltaForFolderExportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLabelPromotionsForFolderExportOperationCompleted;
        
        private System.Threading.SendOrPostCallback BeginLabelQueryForFolderExportOperationCompleted;
        
        private System.Threading.SendOrPostCallback PromoteLabelItemsForFolderImportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetInfoForIndirectFoldersExportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetParentPathsFromFolderEntriesByObjVerIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTxItemDetailForFolderExportOperationCompleted;
        
        private System.Threading.SendOrPostCallback AddIntegrationOperationCompleted;
        
        private System.Threading.SendOrPostCallback EditIntegrationOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteIntegrationOperationCompleted;
        
        public VaultAdminService() {
            this.Url = "http://localhost/VaultService/VaultAdminService.asmx";
        }
        
        public VaultLib.VaultAuth VaultAuthValue {
            get {
                return this.vaultAuthValueField;
            }
            set {
                this.vaultAuthValueField = value;
            }
        }
        
        public event GetVersionInfoCompletedEventHandler GetVersionInfoCompleted;
        
        public event LoginCompletedEventHandler LoginCompleted;
        
        public event CheckDirectoryCompletedEventHandler CheckDirectoryCompleted;
        
        public event LogoutCompletedEventHandler LogoutCompleted;
        
        public event GetRepositoriesCompletedEventHandler GetRepositoriesCompleted;
        
        public event GetRepositoryPropertiesCompletedEventHandler GetRepositoryPropertiesCompleted;
        
        public event AddRepositoryCompletedEventHandler AddRepositoryCompleted;
        
        public event EditRepositoryCompletedEventHandler EditRepositoryCompleted;
        
        public event DeleteRepositoryCompletedEventHandler DeleteRepositoryCompleted;
        
        public event AddRightsCompletedEventHandler AddRightsCompleted;
        
        public event CopyRightsCompletedEventHandler CopyRightsCompleted;
        
        public event RemoveRightsCompletedEventHandler RemoveRightsCompleted;
        
        public event ListRightsByFolderCompletedEventHandler ListRightsByFolderCompleted;
        
        public event ListRightsByUserCompletedEventHandler ListRightsByUserCompleted;
        
        public event ListRightsByGroupCompletedEventHandler ListRightsByGroupCompleted;
        
        public event AddUserCompletedEventHandler AddUserCompleted;
        
        public event EditUserCompletedEventHandler EditUserCompleted;
        
        public event ListUsersCompletedEventHandler ListUsersCompleted;
        
        public event AddGroupCompletedEventHandler AddGroupCompleted;
        
        public event EditGroupCompletedEventHandler EditGroupCompleted;
        
        public event DeleteGroupCompletedEventHandler DeleteGroupCompleted;
    }
}
