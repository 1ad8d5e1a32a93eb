/*
 * Renders the body of one documented object's page as a content div. The Description member comes
 * first, then a property table, then (for a collection model) a name-and-description table of its
 * items, then one panel for each remaining visible member. Each member gets a body builder chosen
 * by its PresentationType and is wrapped in a PanelBuilder: the header is the display name and the
 * footer shows an item count. Outside UI mode, any IIncludable with Included false is left out.
 * Model and LinkOwner are set by the caller; ScriptTextBoxHtmlBuilder is needed for Script
 * members.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Collections;
using Devart.SytaTor;
using Devart.SytaTor.Documenter;
using Devart.Shell;
using System.Web.UI;
using Devart.SytaTor.Documenter.Builders.Html;

namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// Represents an HTML object builder.
	/// </summary>
	internal class HtmlForObjectBuilder : IElementBuilder
	{
		private readonly IIocContainer m_iocContainer;
		private readonly GenerationModel m_model;
		private IDocModel m_im;
		private IScriptElementBuilder m_scriptTextBoxHtmlBuilder;
		/// <summary>
		/// Both flags are set to true again in the constructor, so callers change them only after
		/// construction.
		/// </summary>
		private bool m_renderMenu = true;
		private bool m_renderScrollbarsPlugin = true;

		/// <summary>
		/// Initializes an HTML object builder.
		/// </summary>
		/// <param name="iocContainer">An IOC container builder.</param>
		/// <param name="model">A documentation generation model.</param>
		public HtmlForObjectBuilder(IIocContainer iocContainer, GenerationModel model)
		{
			m_iocContainer = iocContainer;
			m_model = model;
			RenderMenu = true;
			RenderScrollbarsPlugin = true;
		}

		/// <summary>
		/// Gets and sets a document model.
		/// </summary>
		public IDocModel Model
		{
			get { return m_im; }
			set { m_im = value; }
		}

		/// <summary>
		/// Gets and sets the owner of the tables and lists, which writes the links between pages.
		/// </summary>
		public HtmlBuilderBase LinkOwner { get; set; }

		public IScriptElementBuilder ScriptTextBoxHtmlBuilder
		{
			get { return m_scriptTextBoxHtmlBuilder; }
			set { m_scriptTextBoxHtmlBuilder = value; }
		}

		/// <summary>
		///  Gets and sets a value specifying whether an object menu is rendered on a web page.
		/// </summary>
		public bool RenderMenu
		{
			get { return m_renderMenu; }
			set { m_renderMenu = value; }
		}

		/// <summary>
		///  Gets and sets a value specifying whether scripts are rendered with scrolling.
		/// </summary>
		public bool RenderScrollbarsPlugin
		{
			get { return m_renderScrollbarsPlugin; }
			set { m_renderScrollbarsPlugin = value; }
		}

		#region Implementation of IElementBuilder
		/// <summary>
		///  Renders an HTML object to the specified text writer.
		/// </summary>
		public void Build(TextWriter textWriter)
		{
			using (HtmlTextWriter writer = HtmlElementBuilderHelper.CreateWriter(textWriter))
			{
				HtmlElementBuilderHelper.WriteBeginTag(writer, "div", "content");
				writer.Indent++;

				// Description goes first; the member loop below skips the name "Description" so it
				// is not written twice. This call also requires Visible to be true.
				IProperty projectDescriptionMember = Model.GetMember("Description");
				if (projectDescriptionMember != null)
				{
					if (IsVisibleElement(projectDescriptionMember) && projectDescriptionMember.Visible == true)
					{
						IElementBuilder builder = BuildHtmlForProperty(projectDescriptionMember);
						// Sub-builders receive the underlying textWriter and create their own
						// HtmlTextWriter over it.
						builder.Build(textWriter);
					}
				}
				writer.WriteLine();

				// The check runs on the Properties collection itself: outside UI mode, an
				// IIncludable collection with Included false drops the whole section.
				if (IsVisibleElement(Model.Properties))
				{
					IElementBuilder builder = BuildProperties(Model.Properties);
					if (builder != null)
					{
						builder.Build(textWriter);
					}
					writer.WriteLine();
				}
				// A collection's page lists its objects with their descriptions.
				if (Model is IDocModelCollection)
				{
					// The model is wrapped in a synthetic Property whose value is the model
					// itself. That makes it go through the TableNameDescription branch and get the
					// same panel and count footer as any member.
					IElementBuilder builder = BuildHtmlForProperty(new Property(Model.Name, Model, PresentationType.TableNameDescription, Model.DisplayName));
					if (builder != null)
					{
						builder.Build(textWriter);
						writer.WriteLine();
					}
				}
				// A null builder means the member has nothing visible to show, so no panel and no
				// blank line are written for it.
				foreach (IProperty property in Model.Members)
				{
					if (property.Visible && IsVisibleElement(property) && property.Name != "Description")
					{
						var builder = BuildHtmlForProperty(property);
						if (builder != null)
						{
							builder.Build(textWriter);
							writer.WriteLine();
						}
					}
				}
				writer.Indent--;
				writer.WriteEndTag("div");
			}
		}
		#region Methods
		/// <summary>
		/// Returns null when no property is visible, so the caller writes no empty Properties
		/// panel.
		/// </summary>
		private IElementBuilder BuildProperties(IEnumerable<IProperty> list)
		{
			var propertyTable = new HtmlForPropertyTable(m_model)
			{
				List = list,
			};
			propertyTable.NameColumnHeader = DocumenterSR.NameColumn;
			propertyTable.ValueColumnHeader = DocumenterSR.ValueColumn;
			propertyTable.IncludeColumnHeader = DocumenterSR.IncludeColumn;
			if (propertyTable.CheckTableHasVisibleProperty() == false)
				return null;
			var htmlForSection = new PanelBuilder();
			htmlForSection.HeaderText = DocumenterSR.Properties;
			htmlForSection.ShowIcons = RenderMenu;
			// The section check box appears only when the list is IIncludable and the mode is UI;
			// its id comes from MetadataUtils.GetMemberName.
			var included = list as IIncludable;
			if (included != null && m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				htmlForSection.CheckBoxId = MetadataUtils.GetMemberName(included);
				htmlForSection.CheckBoxChecked = included.Included;
				// IsCollapsed is set to the inverse of Included and only in this section;
				// property sections below do not set it.
				htmlForSection.IsCollapsed = !included.Included;
			}
			// The Properties panel shows no count in its footer.
			htmlForSection.FooterText = String.Empty;
			htmlForSection.BodyBuilder = propertyTable;
			return htmlForSection;
		}

		/// <summary>
		/// Returns a panel around the body chosen by PresentationType. It returns null when the
		/// body reports nothing visible, or for SectionsToInclude outside UI mode. Any unlisted
		/// PresentationType leaves builder null, and the panel is still returned without a body.
		/// </summary>
		private IElementBuilder BuildHtmlForProperty(IProperty property)
		{
			IElementBuilder builder = null;
			string data = string.Empty;
			if (property.PresentationType == PresentationType.ListOfIncluded || property.PresentationType == PresentationType.List)
			{
				HtmlForList htmlList = new HtmlForList(m_model) { Owner = LinkOwner };
				htmlList.SetIncluded(property.PresentationType == PresentationType.ListOfIncluded);
				htmlList.List = (IEnumerable<object>)property.Value;
				// For lists, GetCheckingIncludingElementList decides whether items that are not
				// included are left out of the count.
				data = GetCount(htmlList.List, htmlList.GetCheckingIncludingElementList());
				builder = htmlList;
				if (htmlList.CheckListHasVisibleProperty() == false)
					return null;
			}
			else if (property.PresentationType == PresentationType.PropertyTable)
			{
				HtmlForPropertyTable htmlPropertyTable = new HtmlForPropertyTable(m_model) { List = (IEnumerable<object>)property.Value, Owner = LinkOwner };
				htmlPropertyTable.NameColumnHeader = DocumenterSR.NameColumn;
				htmlPropertyTable.ValueColumnHeader = DocumenterSR.ValueColumn;
				htmlPropertyTable.IncludeColumnHeader = DocumenterSR.IncludeColumn;
				builder = htmlPropertyTable;
				if (htmlPropertyTable.CheckTableHasVisibleProperty() == false)
					return null;
			}
			else if (property.PresentationType == PresentationType.Script)
			{
				// The shared script builder has its Text overwritten for each script member; this
				// works only because Build renders each panel before the next member is processed.
				ScriptTextBoxHtmlBuilder.Text = property.Value.ToString();
				builder = ScriptTextBoxHtmlBuilder;
			}
			else if (property.PresentationType == PresentationType.Table)
			{
				// Without a LinkOwner, a bare HtmlBuilderBase with null arguments is used in its
				// place.
				TableBuilder htmlTable = new TableBuilder(LinkOwner ?? new HtmlBuilderBase(m_model, null, null)) { List = (IEnumerable<object>)property.Value };
				data = GetCount(htmlTable.List, true);
				builder = htmlTable;
				if (htmlTable.HaveVisibleFields() == false)
					return null;
			}
			else if (property.PresentationType == PresentationType.TableNameDescription)
			{
				HtmlForTableNameDescription htmlTableNameDescription = new HtmlForTableNameDescription(m_model) { List = (IEnumerable<object>)property.Value, Owner = LinkOwner };
				data = GetCount(htmlTableNameDescription.List, true);
				builder = htmlTableNameDescription;
				if (htmlTableNameDescription.CheckCountIsGreaterThan0() == false)
					return null;
			}
			else if (property.PresentationType == PresentationType.SectionsToInclude)
			{
				// The section-selection list exists only for the editor; static output skips it
				// entirely.
				if (m_model.ApplicationMode != DocumenterApplicationMode.UI) 
					return null;
				builder = new HtmlForSectionToInclude(m_model) { List = (IEnumerable<object>)property.Value };
			}
			else if (property.PresentationType == PresentationType.Text)
			{
				HtmlForText htmlTextBox = new HtmlForText(m_model)
				{
					Text = property.Value.ToString(),
					Id = MetadataUtils.GetMemberName(property)
				};
				htmlTextBox.Watermark = property.DisplayName;
				builder = htmlTextBox;
			}
			else if (property.PresentationType == PresentationType.Code)
			{
				builder = new CodeElementBuilder() { Text = property.Value.ToString() };
			}
			// Every branch shares this wrapper; its Id is the property name, and ShowIcons follows
			// RenderMenu.
			var htmlSection = new PanelBuilder();
			htmlSection.HeaderText = property.DisplayName;
			htmlSection.Id = property.Name;
			htmlSection.ShowIcons = RenderMenu;
			var included = property as IIncludable;
			if (included != null && m_model.ApplicationMode == DocumenterApplicationMode.UI)
			{
				htmlSection.CheckBoxId = MetadataUtils.GetMemberName(included);
				htmlSection.CheckBoxChecked = included.Included;
			}
			// data stays empty for body types without a count, and is null when GetCount found
			// zero items.
			htmlSection.FooterText = data;
			htmlSection.BodyBuilder = builder;
			return htmlSection;
		}
		/// <summary>
		/// When checking is on, it counts items that are not IIncludable plus IIncludable items
		/// with Included true. Example: three items, one IIncludable with Included false, gives
		/// "2". An empty result gives null rather than "0".
		/// </summary>
		private string GetCount(IEnumerable<object> list, bool checkingIncludingElementList = true)
		{
			int count = 0;
			foreach (var item in list)
			{
				if (checkingIncludingElementList == true)
				{
					IIncludable element = item as IIncludable;
					if (element == null)
					{
						count++;
					}
					else
					{
						if (element.Included == true)
							count++;
					}
				}
				else
				{
					count++;
				}
			}
			if (count > 0)
				return count.ToString();
			return null;
		}

		/// <summary>
		/// UI mode shows everything. Otherwise only an IIncludable with Included false is hidden;
		/// any other value, null included, counts as visible.
		/// </summary>
		private bool IsVisibleElement(object value)
		{
			if (m_model.ApplicationMode == DocumenterApplicationMode.UI)
				return true;
			IIncludable property = value as IIncludable;
			if (property == null)
				return true;
			return property.Included;
		}
		#endregion
		#endregion
	}
}
