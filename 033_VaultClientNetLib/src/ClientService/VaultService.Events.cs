namespace VaultClientNetLib.ClientService {

    public partial class VaultService {

        private BeginHistoryQueryCompletedEventHandler cz;
        private GetHistoryQueryItemsCompletedEventHandler da;
        private EndHistoryQueryCompletedEventHandler db;
        private BeginVersionHistoryFavoriteQueryCompletedEventHandler dc;
        private BeginVersionHistoryQueryCompletedEventHandler dd;
        private GetVersionHistoryQueryItemsCompletedEventHandler de;
        private EndVersionHistoryQueryCompletedEventHandler df;
        private UpdateTxCommentCompletedEventHandler dg;
        private GetTxItemDetailCompletedEventHandler dh;
        private GetTransactionDetailCompletedEventHandler di;
        private ChangePasswordCompletedEventHandler dj;
        private ListCloakedObjectsCompletedEventHandler dk;
        private ListCloakedFoldersFilesCompletedEventHandler dl;
        private CloakObjectCompletedEventHandler dm;
        private CloakObjectCompletedEventHandler dn;
        private UnCloakObjectCompletedEventHandler dp;
        private UnCloakObjectsCompletedEventHandler dq;
        private GetRepositoryOptionsCompletedEventHandler dr;
        private GetObjectPropertiesCompletedEventHandler ds;
        private GetExtObjectPropertiesCompletedEventHandler dt;
        private ListSerialNumsCompletedEventHandler du;
        private ListOldSerialNumsCompletedEventHandler dv;
        private GetObjVerIDTreeRevOriginCompletedEventHandler dw;
        private PingCompletedEventHandler dx;
        private ValidateSessionCompletedEventHandler dy;
        private BeginLabelQueryCompletedEventHandler dz;
        private GetLabelQueryItemsCompletedEventHandler ea;
        private EndLabelQueryCompletedEventHandler eb;
        private BeginMergeBranchesHistoryQueryCompletedEventHandler ec;
        private GetLabelStructureCompletedEventHandler ed;
        private GetFolderEntriesCompletedEventHandler ee;
        private PromoteLabelItemsCompletedEventHandler ef;
        private ImportPromoteLabelItemsCompletedEventHandler eg;
        private BeginDownloadLabelFilesCompletedEventHandler eh;
        private FindVersionsByCRCsCompletedEventHandler ei;
        private BlameCompletedEventHandler ej;
        private SubscribeWatcherCompletedEventHandler ek;
        private UnsubscribeWatcherCompletedEventHandler el;
        private ListWatchersCompletedEventHandler em;
        private GetPublicKeyCompletedEventHandler en;
        private BeginSaveShelveSetCompletedEventHandler eo;
        private EndSaveShelveSetCompletedEventHandler ep;
        private DeleteShelveSetCompletedEventHandler eq;
        private GetShelveSetListCompletedEventHandler er;
        private RenameShelveSetCompletedEventHandler es;
        private GetShelveSetDetailsCompletedEventHandler et;
        private BeginDownloadShelvedFilesCompletedEventHandler eu;
        private GetExternalPropertiesCompletedEventHandler ev;
        private QueryExternalHistoryCompletedEventHandler ew;
        private BeginDownloadExternalFilesCompletedEventHandler ex;
        private GetIntegrationsCompletedEventHandler ey;
        private SaveMergeMarkerCompletedEventHandler ez;
        private FindInFilesByFolderCompletedEventHandler fa;
        private FindInFilesByFileListCompletedEventHandler fb;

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
