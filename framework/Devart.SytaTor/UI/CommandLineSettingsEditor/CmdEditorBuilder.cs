using System.Collections.Generic;
using Devart.Shell;
using Devart.SytaTor.UI.CommandLineSettingsEditor.Models;

namespace Devart.SytaTor.UI.CommandLineSettingsEditor
{
	/// <summary>
	/// Builds the model of a command-line settings editor: InitializeModel makes the model for the
	/// parameters, then BuildAttributesModel lists the attributes, each made by GetAttributeModel
	/// from the caption, initial state, input and dependency a derived builder gives for its key.
	/// </summary>
	public abstract class CmdEditorBuilder
	{
		protected CmdEditorBuilder(IIocContainer container, BaseCommandLineParameters parameters)
		{
			Container = container;
			InitializeModel(parameters);
			BuilderModel.Attributes = BuildAttributesModel();
		}

		public IIocContainer Container { get; private set; }

		/// <summary>
		/// The model the editor form shows.
		/// </summary>
		public CmdEditorBuilderModel EditorModel
		{
			get { return BuilderModel; }
		}

		protected CmdEditorBuilderModel BuilderModel { get; set; }

		/// <summary>
		/// The command the editor writes (e.g. "analyzeindex").
		/// </summary>
		public abstract string MainAttributeName { get; }

		protected abstract void InitializeModel(BaseCommandLineParameters parameters);

		protected abstract IList<CmdAttributeModel> BuildAttributesModel();

		protected CmdAttributeModel GetAttributeModel(string attributeKey)
		{
			return new CmdAttributeModel(BuilderModel, attributeKey, GetAttributeName(attributeKey), GetAttributeEnabledStatus(attributeKey), GetAttributeInputState(attributeKey), GetAttributeValueModel(attributeKey), GetAttributeDependencyCheker(attributeKey));
		}

		protected virtual AttributeDependencyChecker GetAttributeDependencyCheker(string attributeKey)
		{
			return null;
		}

		protected virtual bool GetAttributeInputState(string attributeKey)
		{
			return false;
		}

		protected virtual string GetAttributeName(string attributeKey)
		{
			return attributeKey;
		}

		protected virtual bool GetAttributeEnabledStatus(string attributeKey)
		{
			return false;
		}

		protected virtual CmdAttributeValueModel GetAttributeValueModel(string attributeKey)
		{
			return null;
		}
	}
}
