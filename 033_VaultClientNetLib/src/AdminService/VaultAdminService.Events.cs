/*
 * Keeps one private delegate field per asynchronous operation on each VaultAdminService instance,
 * each typed with that operation's own CompletedEventHandler delegate. Every part of the partial
 * class compiles into one type, so all of its members can read and assign these fields. Each field
 * starts out null and afterwards holds whatever handler the class's other code stores in it.
 */
namespace VaultClientNetLib.AdminService {

    public partial class VaultAdminService {

        /// <summary>
        /// Each field stays null until something assigns it, so code that invokes one must check
        /// for null first, or the call throws a NullReferenceException.
        /// </summary>
        private SetRepositoryOptionsCompletedEventHandler setRepositoryOptionsCompleted;
        private SetServerEmailOptionsCompletedEventHandler setServerEmailOptionsCompleted;
        private ListServerEmailOptionsCompletedEventHandler listServerEmailOptionsCompleted;
        private SetServerOptionsCompletedEventHandler setServerOptionsCompleted;
        private ListServerOptionsCompletedEventHandler listServerOptionsCompleted;
        /// <summary>
        /// The fields are private, so only members of VaultAdminService can assign or invoke them;
        /// outside code can't reach them directly.
        /// </summary>
        private ListBackupsCompletedEventHandler listBackupsCompleted;
        private CreateBackupCompletedEventHandler createBackupCompleted;
        private DeleteBackupCompletedEventHandler deleteBackupCompleted;
        private GetRSAKeyCompletedEventHandler getRSAKeyCompleted;
        private RestoreCompletedEventHandler restoreCompleted;
        private UndoCheckOutCompletedEventHandler undoCheckOutCompleted;
        private GetConnectStringCompletedEventHandler getConnectStringCompleted;
        private AddSerialNumCompletedEventHandler addSerialNumCompleted;
        private DeleteSerialNumCompletedEventHandler deleteSerialNumCompleted;
        /// <summary>
        /// Delegates combine with +=, so assigning with = instead replaces every handler already
        /// stored in that field.
        /// </summary>
        private GetRepositoryUserAccessListCompletedEventHandler getRepositoryUserAccessListCompleted;
        private GetUserRepositoriesAccessListCompletedEventHandler getUserRepositoriesAccessListCompleted;
        private AddRepositoryAccessCompletedEventHandler addRepositoryAccessCompleted;
        private RemoveRepositoryAccessCompletedEventHandler removeRepositoryAccessCompleted;
        private RegisterPluginNotificationCompletedEventHandler registerPluginNotificationCompleted;
        private SetPluginNotificationTriggersCompletedEventHandler setPluginNotificationTriggersCompleted;
        private UnregisterPluginNotificationCompletedEventHandler unregisterPluginNotificationCompleted;
        private AddExternalSourceCompletedEventHandler addExternalSourceCompleted;
        private GetPublicKeyCompletedEventHandler getPublicKeyCompleted;
        /// <summary>
        /// The fields belong to each instance, so two VaultAdminService objects keep separate
        /// handlers for the same operation.
        /// </summary>
        private GetInfoForFolderExportCompletedEventHandler getInfoForFolderExportCompleted;
        private GetRepositoryDeltaForFolderExportCompletedEventHandler getRepositoryDeltaForFolderExportCompleted;
        private GetLabelPromotionsForFolderExportCompletedEventHandler getLabelPromotionsForFolderExportCompleted;
        private BeginLabelQueryForFolderExportCompletedEventHandler beginLabelQueryForFolderExportCompleted;
        private PromoteLabelItemsForFolderImportCompletedEventHandler promoteLabelItemsForFolderImportCompleted;
        private GetInfoForIndirectFoldersExportCompletedEventHandler getInfoForIndirectFoldersExportCompleted;
        private GetParentPathsFromFolderEntriesByObjVerIDCompletedEventHandler getParentPathsFromFolderEntriesByObjVerIDCompleted;
        private GetTxItemDetailForFolderExportCompletedEventHandler getTxItemDetailForFolderExportCompleted;
        /// <summary>
        /// Distinct delegate types don't convert to one another, so a handler created as one
        /// operation's delegate can't go into another operation's field, even when the signatures
        /// match.
        /// </summary>
        private AddIntegrationCompletedEventHandler addIntegrationCompleted;
        private EditIntegrationCompletedEventHandler editIntegrationCompleted;
        private DeleteIntegrationCompletedEventHandler deleteIntegrationCompleted;
        private GetGroupDetailsCompletedEventHandler getGroupDetailsCompleted;
        private ListGroupsForRepositoryCompletedEventHandler listGroupsForRepositoryCompleted;
        private ListGroupsCompletedEventHandler listGroupsCompleted;

    }
}
