/*
 * Declares, for the partial VaultService class, two groups of completion-handler members, each
 * typed by a delegate named after one service operation: private delegate fields and public
 * field-like events. The private fields are plain delegate members, so only VaultService's own
 * members can read, assign or invoke them, and assigning one with = replaces whatever handler it
 * held. The public events let outside code only add or remove handlers, while invoking them stays
 * inside VaultService. Both kinds start out null and stay null until a handler is stored.
 */
namespace VaultClientNetLib.ClientService {

    public partial class VaultService {

        /// <summary>
        /// Like every field down to findInFilesByFileListCompleted, this starts null, so calling
        /// through it while nothing is stored throws NullReferenceException; a caller must test for
        /// null or copy the field to a local and test that.
        /// </summary>
        private BeginHistoryQueryCompletedEventHandler beginHistoryQueryCompleted;
        private GetHistoryQueryItemsCompletedEventHandler getHistoryQueryItemsCompleted;
        private EndHistoryQueryCompletedEventHandler endHistoryQueryCompleted;
        /// <summary>
        /// The favorite and plain version-history begin handlers have distinct delegate types, so a
        /// delegate built for one cannot be stored in the other even if their signatures match,
        /// because C# delegate types are not interchangeable.
        /// </summary>
        private BeginVersionHistoryFavoriteQueryCompletedEventHandler beginVersionHistoryFavoriteQueryCompleted;
        private BeginVersionHistoryQueryCompletedEventHandler beginVersionHistoryQueryCompleted;
        private GetVersionHistoryQueryItemsCompletedEventHandler getVersionHistoryQueryItemsCompleted;
        private EndVersionHistoryQueryCompletedEventHandler endVersionHistoryQueryCompleted;
        /// <summary>
        /// As these are fields rather than events, += and -= on them go straight through
        /// Delegate.Combine and Delegate.Remove, without the compare-and-swap loop that accessors
        /// of a field-like event use, so concurrent subscription from several threads can lose a
        /// handler.
        /// </summary>
        private UpdateTxCommentCompletedEventHandler updateTxCommentCompleted;
        private GetTxItemDetailCompletedEventHandler getTxItemDetailCompleted;
        private GetTransactionDetailCompletedEventHandler getTransactionDetailCompleted;
        private ChangePasswordCompletedEventHandler changePasswordCompleted;
        private ListCloakedObjectsCompletedEventHandler listCloakedObjectsCompleted;
        private ListCloakedFoldersFilesCompletedEventHandler listCloakedFoldersFilesCompleted;
        private CloakObjectCompletedEventHandler cloakObjectCompleted;
        /// <summary>
        /// Typed with CloakObjectCompletedEventHandler, the same delegate type as
        /// cloakObjectCompleted, while the uncloak pair below uses two separate types; any handler
        /// that fits either cloak field fits the other.
        /// </summary>
        private CloakObjectCompletedEventHandler cloakObjectsCompleted;
        private UnCloakObjectCompletedEventHandler unCloakObjectCompleted;
        private UnCloakObjectsCompletedEventHandler unCloakObjectsCompleted;
        private GetRepositoryOptionsCompletedEventHandler getRepositoryOptionsCompleted;
        private GetObjectPropertiesCompletedEventHandler getObjectPropertiesCompleted;
        private GetExtObjectPropertiesCompletedEventHandler getExtObjectPropertiesCompleted;
        private ListSerialNumsCompletedEventHandler listSerialNumsCompleted;
        private ListOldSerialNumsCompletedEventHandler listOldSerialNumsCompleted;
        private GetObjVerIDTreeRevOriginCompletedEventHandler getObjVerIDTreeRevOriginCompleted;
        private PingCompletedEventHandler pingCompleted;
        private ValidateSessionCompletedEventHandler validateSessionCompleted;
        /// <summary>
        /// If several handlers are combined into one of these fields, invoking it runs them in the
        /// order they were added, and an exception from one stops the ones after it.
        /// </summary>
        private BeginLabelQueryCompletedEventHandler beginLabelQueryCompleted;
        private GetLabelQueryItemsCompletedEventHandler getLabelQueryItemsCompleted;
        private EndLabelQueryCompletedEventHandler endLabelQueryCompleted;
        private BeginMergeBranchesHistoryQueryCompletedEventHandler beginMergeBranchesHistoryQueryCompleted;
        private GetLabelStructureCompletedEventHandler getLabelStructureCompleted;
        private GetFolderEntriesCompletedEventHandler getFolderEntriesCompleted;
        private PromoteLabelItemsCompletedEventHandler promoteLabelItemsCompleted;
        private ImportPromoteLabelItemsCompletedEventHandler importPromoteLabelItemsCompleted;
        private BeginDownloadLabelFilesCompletedEventHandler beginDownloadLabelFilesCompleted;
        private FindVersionsByCRCsCompletedEventHandler findVersionsByCRCsCompleted;
        private BlameCompletedEventHandler blameCompleted;
        private SubscribeWatcherCompletedEventHandler subscribeWatcherCompleted;
        private UnsubscribeWatcherCompletedEventHandler unsubscribeWatcherCompleted;
        private ListWatchersCompletedEventHandler listWatchersCompleted;
        private GetPublicKeyCompletedEventHandler getPublicKeyCompleted;
        /// <summary>
        /// Assigning null to any of these fields, or removing its last handler with -=, returns it
        /// to the null state described above.
        /// </summary>
        private BeginSaveShelveSetCompletedEventHandler beginSaveShelveSetCompleted;
        private EndSaveShelveSetCompletedEventHandler endSaveShelveSetCompleted;
        private DeleteShelveSetCompletedEventHandler deleteShelveSetCompleted;
        private GetShelveSetListCompletedEventHandler getShelveSetListCompleted;
        private RenameShelveSetCompletedEventHandler renameShelveSetCompleted;
        private GetShelveSetDetailsCompletedEventHandler getShelveSetDetailsCompleted;
        private BeginDownloadShelvedFilesCompletedEventHandler beginDownloadShelvedFilesCompleted;
        private GetExternalPropertiesCompletedEventHandler getExternalPropertiesCompleted;
        private QueryExternalHistoryCompletedEventHandler queryExternalHistoryCompleted;
        private BeginDownloadExternalFilesCompletedEventHandler beginDownloadExternalFilesCompleted;
        private GetIntegrationsCompletedEventHandler getIntegrationsCompleted;
        private SaveMergeMarkerCompletedEventHandler saveMergeMarkerCompleted;
        private FindInFilesByFolderCompletedEventHandler findInFilesByFolderCompleted;
        private FindInFilesByFileListCompletedEventHandler findInFilesByFileListCompleted;

        /// <remarks/>
        public event AddHistoryFavoriteCompletedEventHandler AddHistoryFavoriteCompleted;

        /// <remarks/>
        public event AddLabelCompletedEventHandler AddLabelCompleted;

        /// <remarks/>
        public event AddLabelImportCompletedEventHandler AddLabelImportCompleted;

        /// <remarks/>
        public event AuthenticateWithNotificationServerCompletedEventHandler AuthenticateWithNotificationServerCompleted;

        /// <remarks/>
        public event BeginDownloadFilesCompletedEventHandler BeginDownloadFilesCompleted;

        /// <remarks/>
        public event BeginHistoryFavoriteQueryCompletedEventHandler BeginHistoryFavoriteQueryCompleted;

        /// <remarks/>
        public event BeginTxCompletedEventHandler BeginTxCompleted;

        /// <remarks/>
        public event BeginTxImportCompletedEventHandler BeginTxImportCompleted;

        /// <remarks/>
        public event BlameRegionCompletedEventHandler BlameRegionCompleted;

        /// <remarks/>
        public event CheckOutFilesCompletedEventHandler CheckOutFilesCompleted;

        /// <remarks/>
        public event CopyLabelCompletedEventHandler CopyLabelCompleted;

        /// <remarks/>
        public event DeleteHistoryFavoriteCompletedEventHandler DeleteHistoryFavoriteCompleted;

        /// <remarks/>
        public event DeleteLabelCompletedEventHandler DeleteLabelCompleted;

        /// <remarks/>
        public event EndDownloadFilesCompletedEventHandler EndDownloadFilesCompleted;

        /// <remarks/>
        public event EndTxCompletedEventHandler EndTxCompleted;

        /// <remarks/>
        public event FindLabelsCompletedEventHandler FindLabelsCompleted;

        /// <remarks/>
        public event GetFolderChangesArchiveDeltaCompletedEventHandler GetFolderChangesArchiveDeltaCompleted;

        /// <remarks/>
        public event GetHistoryFavoriteItemCompletedEventHandler GetHistoryFavoriteItemCompleted;

        /// <remarks/>
        public event GetHistoryFavoritesCompletedEventHandler GetHistoryFavoritesCompleted;

        /// <remarks/>
        public event GetMergeBranchesCommentTemplateInfoCompletedEventHandler GetMergeBranchesCommentTemplateInfoCompleted;

        /// <remarks/>
        public event GetNotificationCriteriaOptionsCompletedEventHandler GetNotificationCriteriaOptionsCompleted;

        /// <remarks/>
        public event GetPluginURLByNameCompletedEventHandler GetPluginURLByNameCompleted;

        /// <remarks/>
        public event GetRepositoryStructureDeltaCompletedEventHandler GetRepositoryStructureDeltaCompleted;

        /// <remarks/>
        public event GetTxItemsForListTxIDsCompletedEventHandler GetTxItemsForListTxIDsCompleted;

        /// <remarks/>
        public event GetUserEmailOptionsCompletedEventHandler GetUserEmailOptionsCompleted;

        /// <remarks/>
        public event GetUserOptionsCompletedEventHandler GetUserOptionsCompleted;

        /// <remarks/>
        public event GetUserOptionsExCompletedEventHandler GetUserOptionsExCompleted;

        /// <remarks/>
        public event ListDeletedObjectsCompletedEventHandler ListDeletedObjectsCompleted;

        /// <remarks/>
        public event ModifyHistoryFavoriteCompletedEventHandler ModifyHistoryFavoriteCompleted;

        /// <remarks/>
        public event ReplaceLabelCompletedEventHandler ReplaceLabelCompleted;

        /// <remarks/>
        public event SerializeOutCachedTreeCompletedEventHandler SerializeOutCachedTreeCompleted;

        /// <remarks/>
        public event SetUserEmailOptionsCompletedEventHandler SetUserEmailOptionsCompleted;

        /// <remarks/>
        public event SetUserOptionsCompletedEventHandler SetUserOptionsCompleted;

        /// <remarks/>
        public event SetUserOptionsAndNotificationCriteriaCompletedEventHandler SetUserOptionsAndNotificationCriteriaCompleted;

        /// <remarks/>
        public event UndoCheckOutCompletedEventHandler UndoCheckOutCompleted;

        /// <remarks/>
        public event UpdateLabelCommentCompletedEventHandler UpdateLabelCommentCompleted;

    }
}
