using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Devart.Shell;

namespace Devart.SytaTor.Compare.UI.CompareOptions
{
	/// <summary>
	/// Edits the options of an option group, one row per option, with the description of the
	/// selected option below when ShowDescription is set. The rules of the group (which options
	/// are enabled, what they show, what else a change sets) come from the controller the page
	/// sets (SetController), else from the group's [OptionGroupController].
	/// </summary>
	public class OptionsEditControl : PropertyGrid
	{
		private IOptionGroup options;
		private IOptionGroupController controller;
		private object context;

		public OptionsEditControl()
		{
			ToolbarVisible = false;
			PropertySort = PropertySort.Categorized;
			PropertyValueChanged += delegate { Refresh(); };
		}

		/// <summary>
		/// The option group edited.
		/// </summary>
		public IOptionGroup Options
		{
			get { return options; }
			set
			{
				options = value;
				IOptionGroupController rules = controller ?? (value != null ? OptionGroupControllerAttribute.CreateController(value.GetType()) : null);
				SelectedObject = value == null || rules == null ? (object)value : new ControlledOptions(value, rules, context, this);
			}
		}

		/// <summary>
		/// Sets the rules of the options and what they are asked in (the comparison or the
		/// synchronization); the options are shown again under them.
		/// </summary>
		public void SetController(IOptionGroupController optionsController, object optionsContext)
		{
			controller = optionsController;
			context = optionsContext;
			Options = options;
		}

		/// <summary>
		/// Whether the description of the selected option is shown.
		/// </summary>
		public bool ShowDescription
		{
			get { return HelpVisible; }
			set { HelpVisible = value; }
		}

		/// <summary>
		/// Shows the values of the options again, after they were changed elsewhere.
		/// </summary>
		public void UpdateOptions()
		{
			Refresh();
		}

		/// <summary>
		/// The options as the grid sees them: a row for each option the controller shows, each
		/// row asking the controller.
		/// </summary>
		private sealed class ControlledOptions : CustomTypeDescriptor
		{
			private readonly IOptionGroup group;
			private readonly IOptionGroupController controller;
			private readonly object context;
			private readonly OptionsEditControl grid;

			public ControlledOptions(IOptionGroup group, IOptionGroupController controller, object context, OptionsEditControl grid)
				: base(TypeDescriptor.GetProvider(group).GetTypeDescriptor(group))
			{
				this.group = group;
				this.controller = controller;
				this.context = context;
				this.grid = grid;
			}

			public override PropertyDescriptorCollection GetProperties()
			{
				return GetProperties(null);
			}

			public override PropertyDescriptorCollection GetProperties(Attribute[] attributes)
			{
				List<PropertyDescriptor> rows = new List<PropertyDescriptor>();
				foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(group, attributes))
				{
					if (controller.IsVisible(context, group, property.Name))
					{
						rows.Add(new ControlledOption(property, this));
					}
				}
				return new PropertyDescriptorCollection(rows.ToArray());
			}

			public override object GetPropertyOwner(PropertyDescriptor pd)
			{
				return this;
			}

			private sealed class ControlledOption : PropertyDescriptor
			{
				private readonly PropertyDescriptor property;
				private readonly ControlledOptions owner;

				public ControlledOption(PropertyDescriptor property, ControlledOptions owner)
					: base(property)
				{
					this.property = property;
					this.owner = owner;
				}

				public override Type ComponentType
				{
					get { return typeof(ControlledOptions); }
				}

				public override Type PropertyType
				{
					get { return property.PropertyType; }
				}

				public override bool IsReadOnly
				{
					get { return property.IsReadOnly || !owner.controller.IsEnabled(owner.context, owner.group, Name); }
				}

				public override string Description
				{
					get { return owner.controller.GetDescription(owner.context, owner.group, Name) ?? property.Description; }
				}

				public override string DisplayName
				{
					get { return owner.controller.GetName(owner.context, owner.group, Name) ?? property.DisplayName; }
				}

				public override object GetValue(object component)
				{
					return owner.controller.GetValue(owner.context, owner.group, Name);
				}

				/// <summary>
				/// A check box option goes through the controller (its rules are those of check
				/// boxes); any other is set on the group.
				/// </summary>
				public override void SetValue(object component, object value)
				{
					if (property.PropertyType != typeof(bool))
					{
						property.SetValue(owner.group, value);
					}
					else if (owner.controller.OnValueChanging(owner.context, owner.group, Name, value, new List<string>()))
					{
						owner.controller.SetValue(owner.context, owner.group, Name, value, new List<string>());
					}
					OnValueChanged(component, EventArgs.Empty);
				}

				/// <summary>
				/// An option that the controller edits in a dialog of its own (a folder, a name, a
				/// level or type chosen) gets the grid's button for it.
				/// </summary>
				public override object GetEditor(Type editorBaseType)
				{
					return editorBaseType == typeof(UITypeEditor) && owner.controller.HasSpecialEditor(owner.context, owner.group, Name) ? new SpecialEditor(this) : base.GetEditor(editorBaseType);
				}

				public override bool CanResetValue(object component)
				{
					return false;
				}

				public override void ResetValue(object component)
				{
				}

				public override bool ShouldSerializeValue(object component)
				{
					return false;
				}

				/// <summary>
				/// The button of an option with a special editor: the controller's Edit (a change is
				/// a change of the grid's values), then the option's value as the controller gives it.
				/// </summary>
				private sealed class SpecialEditor : UITypeEditor
				{
					private readonly ControlledOption option;

					public SpecialEditor(ControlledOption option)
					{
						this.option = option;
					}

					public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
					{
						return UITypeEditorEditStyle.Modal;
					}

					public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
					{
						if (option.owner.controller.Edit(option.owner.context, option.owner.group, option.Name, new List<string>()))
						{
							option.owner.grid.OnPropertyValueChanged(new PropertyValueChangedEventArgs(option.owner.grid.SelectedGridItem, value));
						}
						return option.GetValue(option.owner);
					}
				}
			}
		}
	}
}
