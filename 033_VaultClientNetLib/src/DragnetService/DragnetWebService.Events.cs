namespace VaultClientNetLib.DragnetService {

    public partial class DragnetWebService {


        /// <remarks/>
        public event AddItemCompletedEventHandler AddItemCompleted;

        /// <remarks/>
        public event AddItem2CompletedEventHandler AddItem2Completed;

        /// <remarks/>
        public event AddItemExternalCompletedEventHandler AddItemExternalCompleted;

        /// <remarks/>
        public event DeleteQueryCompletedEventHandler DeleteQueryCompleted;

        /// <remarks/>
        public event GetOpenItemTagsCompletedEventHandler GetOpenItemTagsCompleted;

        /// <remarks/>
        public event GetSavedQueryCompletedEventHandler GetSavedQueryCompleted;

        /// <remarks/>
        public event GetSavedQuery2CompletedEventHandler GetSavedQuery2Completed;

        /// <remarks/>
        public event IsItemIDValidCompletedEventHandler IsItemIDValidCompleted;

        /// <remarks/>
        public event ListAtAGlanceCompletedEventHandler ListAtAGlanceCompleted;

        /// <remarks/>
        public event ListAttachmentInfoCompletedEventHandler ListAttachmentInfoCompleted;

        /// <remarks/>
        public event ListFormLayoutCompletedEventHandler ListFormLayoutCompleted;

        /// <remarks/>
        public event ListItemAuditCompletedEventHandler ListItemAuditCompleted;

        /// <remarks/>
        public event ListItemForEditCompletedEventHandler ListItemForEditCompleted;

        /// <remarks/>
        public event ListItemFullDetailsCompletedEventHandler ListItemFullDetailsCompleted;

        /// <remarks/>
        public event ListMyOpenItemsCompletedEventHandler ListMyOpenItemsCompleted;

        /// <remarks/>
        public event ListOpenItemsCompletedEventHandler ListOpenItemsCompleted;

        /// <remarks/>
        public event ListSavedQueriesCompletedEventHandler ListSavedQueriesCompleted;

        /// <remarks/>
        public event ListSavedQueries2CompletedEventHandler ListSavedQueries2Completed;

        /// <remarks/>
        public event ListSummariesCompletedEventHandler ListSummariesCompleted;

        /// <remarks/>
        public event ListSystemFieldDetailsCompletedEventHandler ListSystemFieldDetailsCompleted;

        /// <remarks/>
        public event ListSystemFieldsCompletedEventHandler ListSystemFieldsCompleted;

        /// <remarks/>
        public event ListUserPreferenceCompletedEventHandler ListUserPreferenceCompleted;

        /// <remarks/>
        public event ModifyItemCompletedEventHandler ModifyItemCompleted;

        /// <remarks/>
        public event ModifyItem2CompletedEventHandler ModifyItem2Completed;

        /// <remarks/>
        public event ModifyItemFromSCCCompletedEventHandler ModifyItemFromSCCCompleted;

        /// <remarks/>
        public event ModifyItemsCompletedEventHandler ModifyItemsCompleted;

        /// <remarks/>
        public event ModifyQueryCompletedEventHandler ModifyQueryCompleted;

        /// <remarks/>
        public event ModifyQuery2CompletedEventHandler ModifyQuery2Completed;

        /// <remarks/>
        public event QueryItemsCompletedEventHandler QueryItemsCompleted;

        /// <remarks/>
        public event QueryItems2CompletedEventHandler QueryItems2Completed;

        /// <remarks/>
        public event RunSavedQueryCompletedEventHandler RunSavedQueryCompleted;

        /// <remarks/>
        public event RunSavedQuery2CompletedEventHandler RunSavedQuery2Completed;

        /// <remarks/>
        public event SaveQueryCompletedEventHandler SaveQueryCompleted;

        /// <remarks/>
        public event SaveQuery2CompletedEventHandler SaveQuery2Completed;

        /// <remarks/>
        public event UpdateItemsFromSCCCompletedEventHandler UpdateItemsFromSCCCompleted;

    }
}
