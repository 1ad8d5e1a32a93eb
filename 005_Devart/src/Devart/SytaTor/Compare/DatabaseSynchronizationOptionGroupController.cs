using System.Collections.Generic;
using Devart.Shell;

namespace Devart.SytaTor.Compare
{
	/// <summary>
	/// Base of the option group controllers of the compare and synchronization options: every
	/// option is enabled and visible, shown and stored as the group holds it; the derived
	/// controllers override the options that have rules.
	/// </summary>
	public class DatabaseSynchronizationOptionGroupController : IOptionGroupController
	{
		public virtual string GetDisplayText(object context, IOptionGroup group, string name)
		{
			return null;
		}

		public virtual bool HasSpecialEditor(object context, IOptionGroup group, string name)
		{
			return false;
		}

		public virtual bool Edit(object context, IOptionGroup group, string name, IList<string> optionsToRefresh)
		{
			return false;
		}

		public virtual bool IsEnabled(object context, IOptionGroup group, string name)
		{
			return true;
		}

		/// <summary>
		/// Whether the options page shows the option.
		/// </summary>
		public virtual bool IsVisible(object context, IOptionGroup group, string name)
		{
			return true;
		}

		public virtual bool OnValueChanging(object context, IOptionGroup group, string name, object newValue, IList<string> optionsToRefresh)
		{
			return true;
		}

		public virtual object GetDefaultValue(object context, IOptionGroup group, string name)
		{
			OptionGroup optionGroup = group as OptionGroup;
			return optionGroup != null ? optionGroup.GetDefaultValue(name) : null;
		}

		public virtual object GetValue(object context, IOptionGroup group, string name)
		{
			return group.GetValue(name);
		}

		public virtual bool SetValue(object context, IOptionGroup group, string name, object value, IList<string> optionsToRefresh)
		{
			group.SetValue(name, value);
			return true;
		}

		public virtual string GetDescription(object context, IOptionGroup group, string name)
		{
			return null;
		}

		public virtual string GetName(object context, IOptionGroup group, string name)
		{
			return null;
		}

		/// <summary>
		/// The side that a synchronization changes: the target when it runs from source to
		/// target, otherwise the source; for a comparison, its target.
		/// </summary>
		protected static IMetadataProvider GetMetadataProvider(object context)
		{
			ISynchronizationRoutine synchronization = context as ISynchronizationRoutine;
			if (synchronization != null)
			{
				return synchronization.SourceToTargetDirection ? synchronization.TargetProvider : synchronization.SourceProvider;
			}
			IStorageRoutine storage = context as IStorageRoutine;
			return storage != null ? storage.TargetProvider : null;
		}
	}
}
