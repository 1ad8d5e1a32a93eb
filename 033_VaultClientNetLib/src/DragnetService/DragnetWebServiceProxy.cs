#region Using directives

using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;
using VaultLib;

#endregion

namespace VaultClientNetLib.DragnetService {
	[GeneratedCode("wsdl", "4.0.30319.1")]
	[DebuggerStepThrough()]
	[DesignerCategory("code")]
	[WebServiceBinding(Name = "DragnetWebServiceSoap", Namespace = "http://www.dorlaren.com/schemas/dragnet")]
	public partial class DragnetWebService : SoapHttpClientProtocol {

		private SendOrPostCallback AddCategoryOperationCompleted;
		private SendOrPostCallback AddItemOperationCompleted;
		private SendOrPostCallback AddItem2OperationCompleted;
		private SendOrPostCallback AddItemExternalOperationCompleted;
		private SendOrPostCallback AddItemRelationshipOperationCompleted;
		private SendOrPostCallback AddMilestoneOperationCompleted;
		private SendOrPostCallback AssociateVaultChangesetOperationCompleted;
		private SendOrPostCallback CheckLoggedInOperationCompleted;
		private SendOrPostCallback DeleteCategoryOperationCompleted;
		private SendOrPostCallback DeleteItemRelationshipOperationCompleted;
		private SendOrPostCallback DeleteMilestoneOperationCompleted;
		private SendOrPostCallback DeleteQueryOperationCompleted;
		private SendOrPostCallback GetCategoryOperationCompleted;
		private SendOrPostCallback GetLoggedInUserIDOperationCompleted;
		private SendOrPostCallback GetMilestoneOperationCompleted;
		private SendOrPostCallback GetOpenItemTagsOperationCompleted;
		private SendOrPostCallback GetSavedQueryOperationCompleted;
		private SendOrPostCallback GetSavedQuery2OperationCompleted;
		private SendOrPostCallback IsItemIDValidOperationCompleted;
		private SendOrPostCallback ListAtAGlanceOperationCompleted;
		private SendOrPostCallback ListAttachmentInfoOperationCompleted;
		private SendOrPostCallback ListCategoriesOperationCompleted;
		private SendOrPostCallback ListCustomFieldDetailsOperationCompleted;
		private SendOrPostCallback ListCustomFieldsOperationCompleted;
		private SendOrPostCallback ListFormLayoutOperationCompleted;
		private SendOrPostCallback ListGroupsOperationCompleted;
		private SendOrPostCallback ListItemAuditOperationCompleted;
		private SendOrPostCallback ListItemForEditOperationCompleted;
		private SendOrPostCallback ListItemFullDetailsOperationCompleted;
		private SendOrPostCallback ListItemRelationshipTypesOperationCompleted;
		private SendOrPostCallback ListLastVaultChangesetsOperationCompleted;
		private SendOrPostCallback ListMilestonesOperationCompleted;
		private SendOrPostCallback ListMyOpenItemsOperationCompleted;
		private SendOrPostCallback ListOpenItemsOperationCompleted;
		private SendOrPostCallback ListPlatformsOperationCompleted;
		private SendOrPostCallback ListPrioritiesOperationCompleted;
		private SendOrPostCallback ListProjectsOperationCompleted;
		private SendOrPostCallback ListSavedQueriesOperationCompleted;
		private SendOrPostCallback ListSavedQueries2OperationCompleted;
		private SendOrPostCallback ListStatusValuesOperationCompleted;
		private SendOrPostCallback ListSummariesOperationCompleted;
		private SendOrPostCallback ListSystemFieldDetailsOperationCompleted;
		private SendOrPostCallback ListSystemFieldsOperationCompleted;
		private SendOrPostCallback ListTypesOperationCompleted;
		private SendOrPostCallback ListUserPreferenceOperationCompleted;
		private SendOrPostCallback ListUsersOperationCompleted;
		private SendOrPostCallback LoginPlainTextOperationCompleted;
		private SendOrPostCallback LogoutOperationCompleted;
		private SendOrPostCallback ModifyCategoryOperationCompleted;
		private SendOrPostCallback ModifyItemOperationCompleted;
		private SendOrPostCallback ModifyItem2OperationCompleted;
		private SendOrPostCallback ModifyItemFromSCCOperationCompleted;
		private SendOrPostCallback ModifyItemsOperationCompleted;
		private SendOrPostCallback ModifyMilestoneOperationCompleted;
		private SendOrPostCallback ModifyQueryOperationCompleted;
		private SendOrPostCallback ModifyQuery2OperationCompleted;
		private SendOrPostCallback QueryItemsOperationCompleted;
		private SendOrPostCallback QueryItems2OperationCompleted;
		private SendOrPostCallback RunSavedQueryOperationCompleted;
		private SendOrPostCallback RunSavedQuery2OperationCompleted;
		private SendOrPostCallback SaveQueryOperationCompleted;
		private SendOrPostCallback SaveQuery2OperationCompleted;
		private SendOrPostCallback UpdateItemsFromSCCOperationCompleted;
		private ListTimeLogTypesCompletedEventHandler listTimeLogTypesCompleted;
		private ListTimeUnitsAndTimeLogTypesCompletedEventHandler listTimeUnitsAndTimeLogTypesCompleted;
		private VaultAuth vaultAuthValueField;

		public DragnetWebService() {
			Url = "http://localhost/Vault/DragnetWebService.asmx";
		}
		
		public VaultAuth VaultAuthValue {
			get { return this.vaultAuthValueField; }
			set { this.vaultAuthValueField = value; }
		}

		#region Operations the generated parts lack

		[SoapDocumentMethod("http://www.dorlaren.com/schemas/dragnet/AddItemComment", RequestNamespace = "http://www.dorlaren.com/schemas/dragnet", ResponseNamespace = "http://www.dorlaren.com/schemas/dragnet", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("VaultAuthValue")]
		public int AddItemComment(MantisLib.MantisItem item, MantisLib.MantisItemComment comment) {
			object[] results = this.Invoke("AddItemComment", new object[] {
						item,
						comment});
			return ((int)(results[0]));
		}

		[SoapDocumentMethod("http://www.dorlaren.com/schemas/dragnet/BatchModifyItemProperties", RequestNamespace = "http://www.dorlaren.com/schemas/dragnet", ResponseNamespace = "http://www.dorlaren.com/schemas/dragnet", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("VaultAuthValue")]
		public int BatchModifyItemProperties(ref System.Collections.Generic.List<MantisLib.MantisBatchModifyItemProperties> listItems, MantisLib.MantisItemComment mic) {
			object[] results = this.Invoke("BatchModifyItemProperties", new object[] {
						listItems,
						mic});
			listItems = ((System.Collections.Generic.List<MantisLib.MantisBatchModifyItemProperties>)(results[1]));
			return ((int)(results[0]));
		}

		[SoapDocumentMethod("http://www.dorlaren.com/schemas/dragnet/ListTimeLogTypes", RequestNamespace = "http://www.dorlaren.com/schemas/dragnet", ResponseNamespace = "http://www.dorlaren.com/schemas/dragnet", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("VaultAuthValue")]
		public int ListTimeLogTypes(out MantisLib.MantisTimeLogType[] vals) {
			object[] results = this.Invoke("ListTimeLogTypes", new object[0]);
			vals = ((MantisLib.MantisTimeLogType[])(results[1]));
			return ((int)(results[0]));
		}

		[SoapDocumentMethod("http://www.dorlaren.com/schemas/dragnet/ListTimeUnits", RequestNamespace = "http://www.dorlaren.com/schemas/dragnet", ResponseNamespace = "http://www.dorlaren.com/schemas/dragnet", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("VaultAuthValue")]
		public int ListTimeUnits(out MantisLib.MantisTimeUnit[] vals) {
			object[] results = this.Invoke("ListTimeUnits", new object[0]);
			vals = ((MantisLib.MantisTimeUnit[])(results[1]));
			return ((int)(results[0]));
		}

		[SoapDocumentMethod("http://www.dorlaren.com/schemas/dragnet/ListTimeUnitsAndTimeLogTypes", RequestNamespace = "http://www.dorlaren.com/schemas/dragnet", ResponseNamespace = "http://www.dorlaren.com/schemas/dragnet", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
		[SoapHeader("VaultAuthValue")]
		public int ListTimeUnitsAndTimeLogTypes(out MantisLib.MantisTimeUnit[] arTimeUnits, out MantisLib.MantisTimeLogType[] arTimeLogTypes) {
			object[] results = this.Invoke("ListTimeUnitsAndTimeLogTypes", new object[0]);
			arTimeUnits = ((MantisLib.MantisTimeUnit[])(results[1]));
			arTimeLogTypes = ((MantisLib.MantisTimeLogType[])(results[2]));
			return ((int)(results[0]));
		}

		#endregion

		#region Event Declarations

		public event AddCategoryCompletedEventHandler AddCategoryCompleted;
		public event AddItemRelationshipCompletedEventHandler AddItemRelationshipCompleted;
		public event AddMilestoneCompletedEventHandler AddMilestoneCompleted;
		public event AssociateVaultChangesetCompletedEventHandler AssociateVaultChangesetCompleted;
		public event CheckLoggedInCompletedEventHandler CheckLoggedInCompleted;
		public event DeleteCategoryCompletedEventHandler DeleteCategoryCompleted;
		public event DeleteItemRelationshipCompletedEventHandler DeleteItemRelationshipCompleted;
		public event DeleteMilestoneCompletedEventHandler DeleteMilestoneCompleted;
		public event GetCategoryCompletedEventHandler GetCategoryCompleted;
		public event GetLoggedInUserIDCompletedEventHandler GetLoggedInUserIDCompleted;
		public event GetMilestoneCompletedEventHandler GetMilestoneCompleted;
		public event ListCategoriesCompletedEventHandler ListCategoriesCompleted;
		public event ListCustomFieldDetailsCompletedEventHandler ListCustomFieldDetailsCompleted;
		public event ListCustomFieldsCompletedEventHandler ListCustomFieldsCompleted;
		public event ListGroupsCompletedEventHandler ListGroupsCompleted;
		public event ListItemRelationshipTypesCompletedEventHandler ListItemRelationshipTypesCompleted;
		public event ListLastVaultChangesetsCompletedEventHandler ListLastVaultChangesetsCompleted;
		public event ListMilestonesCompletedEventHandler ListMilestonesCompleted;
		public event ListPlatformsCompletedEventHandler ListPlatformsCompleted;
		public event ListPrioritiesCompletedEventHandler ListPrioritiesCompleted;
		public event ListProjectsCompletedEventHandler ListProjectsCompleted;
		public event ListStatusValuesCompletedEventHandler ListStatusValuesCompleted;
		public event ListTypesCompletedEventHandler ListTypesCompleted;
		public event ListUsersCompletedEventHandler ListUsersCompleted;
		public event LoginPlainTextCompletedEventHandler LoginPlainTextCompleted;
		public event LogoutCompletedEventHandler LogoutCompleted;
		public event ModifyCategoryCompletedEventHandler ModifyCategoryCompleted;
		public event ModifyMilestoneCompletedEventHandler ModifyMilestoneCompleted;
		#endregion
    }
}
