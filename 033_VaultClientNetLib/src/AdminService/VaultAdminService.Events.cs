namespace VaultClientNetLib.AdminService {

    public partial class VaultAdminService {

        private SetRepositoryOptionsCompletedEventHandler aa;
        private SetServerEmailOptionsCompletedEventHandler ab;
        private ListServerEmailOptionsCompletedEventHandler ac;
        private SetServerOptionsCompletedEventHandler ad;
        private ListServerOptionsCompletedEventHandler ae;
        private ListBackupsCompletedEventHandler af;
        private CreateBackupCompletedEventHandler ag;
        private DeleteBackupCompletedEventHandler ah;
        private GetRSAKeyCompletedEventHandler ai;
        private RestoreCompletedEventHandler aj;
        private UndoCheckOutCompletedEventHandler ak;
        private GetConnectStringCompletedEventHandler al;
        private AddSerialNumCompletedEventHandler am;
        private DeleteSerialNumCompletedEventHandler an;
        private GetRepositoryUserAccessListCompletedEventHandler ao;
        private GetUserRepositoriesAccessListCompletedEventHandler ap;
        private AddRepositoryAccessCompletedEventHandler aq;
        private RemoveRepositoryAccessCompletedEventHandler ar;
        private RegisterPluginNotificationCompletedEventHandler at;
        private SetPluginNotificationTriggersCompletedEventHandler au;
        private UnregisterPluginNotificationCompletedEventHandler av;
        private AddExternalSourceCompletedEventHandler aw;
        private GetPublicKeyCompletedEventHandler ax;
        private GetInfoForFolderExportCompletedEventHandler ay;
        private GetRepositoryDeltaForFolderExportCompletedEventHandler az;
        private GetLabelPromotionsForFolderExportCompletedEventHandler ba;
        private BeginLabelQueryForFolderExportCompletedEventHandler bb;
        private PromoteLabelItemsForFolderImportCompletedEventHandler bc;
        private GetInfoForIndirectFoldersExportCompletedEventHandler bd;
        private GetParentPathsFromFolderEntriesByObjVerIDCompletedEventHandler be;
        private GetTxItemDetailForFolderExportCompletedEventHandler bf;
        private AddIntegrationCompletedEventHandler bg;
        private EditIntegrationCompletedEventHandler bh;
        private DeleteIntegrationCompletedEventHandler bi;
        private GetGroupDetailsCompletedEventHandler x;
        private ListGroupsForRepositoryCompletedEventHandler y;
        private ListGroupsCompletedEventHandler z;

    }
}
