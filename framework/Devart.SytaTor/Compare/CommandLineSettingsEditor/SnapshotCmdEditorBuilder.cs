using System.Collections.Generic;
using System.Linq;

using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;
using Devart.SytaTor.UI.CommandLineSettingsEditor.ViewModels;

namespace Devart.SytaTor.Compare.CommandLineSettingsEditor
{
	/// <summary>
	/// Builds the command-line settings editor of a snapshot export: connection, database, file
	/// and compress. Its model is the SnapshotCmdEditorModel of the container. The *Model members
	/// are other names of the *ViewModel members.
	/// </summary>
	public class SnapshotCmdEditorBuilder : CmdEditorBuilder
	{
		public SnapshotCmdEditorBuilder(IIocContainer container, SnapshotCommandLineParameters parameters)
			: base(container, parameters)
		{
		}

		public override string MainAttributeName
		{
			get { return "snapshot"; }
		}

		/// <summary>
		/// The model the editor edits.
		/// </summary>
		protected CmdEditorBuilderModel Model
		{
			get { return BuilderModel; }
		}

		protected override void InitializeModel(BaseCommandLineParameters parameters)
		{
			BuilderModel = Container.Resolve<SnapshotCmdEditorModel>(Container, (SnapshotCommandLineParameters)parameters);
		}

		protected virtual IList<CmdAttributeViewModel> BuildAttributesViewModel()
		{
			return new List<CmdAttributeViewModel>
			{
				GetAttributeViewModel("connection", null, true, false),
				GetAttributeViewModel("database", null, true, false),
				GetAttributeViewModel("file", null, true, false),
				GetAttributeViewModel("compress", null, false, true)
			};
		}

		protected override IList<CmdAttributeModel> BuildAttributesModel()
		{
			return BuildAttributesViewModel().Cast<CmdAttributeModel>().ToList();
		}

		/// <param name="parentAttribute">The attribute this one needs to be on; null for none.</param>
		/// <param name="hasInput">Whether the attribute takes typed input.</param>
		/// <param name="isSwitch">Whether the attribute is an on/off switch.</param>
		protected CmdAttributeViewModel GetAttributeViewModel(string attributeKey, CmdAttributeModel parentAttribute, bool hasInput, bool isSwitch)
		{
			AttributeDependencyChecker checker = parentAttribute != null ? (p => parentAttribute.Enabled) : GetAttributeDependencyCheker(attributeKey);
			return new CmdAttributeViewModel(BuilderModel, attributeKey, GetAttributeName(attributeKey), GetAttributeEnabledStatus(attributeKey), hasInput && !isSwitch, GetAttributeValueModel(attributeKey), checker);
		}

		protected CmdAttributeModel GetAttributeModel(string attributeKey, CmdAttributeModel parentAttribute, bool hasInput, bool isSwitch)
		{
			return GetAttributeViewModel(attributeKey, parentAttribute, hasInput, isSwitch);
		}

		protected virtual CmdAttributeValueViewModel GetAttributeValueViewModel(string attributeKey)
		{
			return null;
		}

		protected override CmdAttributeValueModel GetAttributeValueModel(string attributeKey)
		{
			return GetAttributeValueViewModel(attributeKey);
		}

		/// <summary>
		/// The connection, the database and the file are always written; compress as the
		/// parameters say.
		/// </summary>
		protected override bool GetAttributeEnabledStatus(string attributeKey)
		{
			switch (attributeKey)
			{
				case "connection":
				case "database":
				case "file":
					return true;
				case "compress":
					return ((SnapshotCommandLineParameters)BuilderModel.Parameters).NeedCompress;
				default:
					return base.GetAttributeEnabledStatus(attributeKey);
			}
		}
	}
}
