/*
 * Builds the shell option group by scanning the types that the sytatorsqlcmd export module exports
 * for OptionGroupAttribute. It then drives TabsAndWindowsOptionsViewModel through LoadFrom and
 * SaveTo against that group. The round-trip test sets fifteen options in one group, loads them
 * into the view model, saves them to a second fresh group and compares the two value by value.
 * Other tests cover how the two insert flags map to a position text, when the maximum tab width
 * can be edited, the default shortcut scheme, and how the settings provider is found by its
 * attributes.
 */
using System;
using System.Linq;
using Devart.Shell;
using Devart.Shell.Common;
using Devart.SytaTor.Shell.Options;
using DevExpress.XtraTab;
using Xunit;
using OptionTexts = Devart.SytaTor.Shell.Properties.Resources;

namespace SytaTor.Tests.Product
{
	/// <summary>
	/// The Tabs and Windows page's view model loads from and saves to the shell's option
	/// group, which the product library exports as [OptionGroup(Name = "Shell")].
	/// </summary>
	public class TabsAndWindowsOptionsTests
	{
		/// <summary>
		/// Creates a new OptionsService on every call, so each returned group starts from its
		/// defaults and shares nothing with earlier calls.
		/// </summary>
		private static IOptionGroup GetShellGroup()
		{
			OptionsService options = new OptionsService();
			foreach (Type type in new sytatorsqlcmd.ExportModule().GetExports())
			{
				// Passing false means only attributes declared on the type itself register a
				// group.
				OptionGroupAttribute attribute = (OptionGroupAttribute)Attribute.GetCustomAttribute(type, typeof(OptionGroupAttribute), false);
				if (attribute != null)
				{
					options.AddGroup(attribute.Name, type);
				}
			}
			return options.GetOptionGroup("Shell");
		}

		[Fact]
		public void FifteenOptionsRoundTripThroughTheShellGroup()
		{
			IOptionGroup group = GetShellGroup();
			group.SetValue("TabLayout", TabHeaderLocation.Left);
			group.SetValue("TabOrientation", TabOrientation.Vertical);
			group.SetValue("InsertTabsToTheRight", false);
			group.SetValue("InsertTabsNextToActive", true);
			group.SetValue("MultiRowTabs", true);
			group.SetValue("AutoFillTabs", true);
			group.SetValue("BoldTextOnSelectedTabs", true);
			group.SetValue("MaxTabWidth", 140);
			group.SetValue("CloseTabsWithMiddleClick", false);
			group.SetValue("CloseButtonShowMode", ClosePageButtonShowMode.InAllTabPageHeaders);
			group.SetValue("DirtyIndicator", '+');
			group.SetValue("ShowMainFormTitle", false);
			group.SetValue("TitleToTheLeft", true);
			group.SetValue("AppendActiveWindowCaption", false);
			group.SetValue("RichDocTips", false);

			TabsAndWindowsOptionsViewModel viewModel = new TabsAndWindowsOptionsViewModel();
			viewModel.LoadFrom(group);

			Assert.Equal(TabHeaderLocation.Left, viewModel.TabLayout);
			Assert.Equal(TabOrientation.Vertical, viewModel.TabOrientation);
			// InsertTabsToTheRight false with InsertTabsNextToActive true reads back as the
			// before-active-tab position.
			Assert.Equal(OptionTexts.BeforeActiveTab, viewModel.InsertTabsPosition);
			// Multi-row tabs with auto-fill make the width fixed, as the width test below also
			// shows.
			Assert.False(viewModel.CanSetMaxTabWidth);
			Assert.True(viewModel.BoldTextOnSelectedTabs);
			Assert.Equal(140, viewModel.MaxTabWidth);
			Assert.Equal(ClosePageButtonShowMode.InAllTabPageHeaders, viewModel.CloseButtonShowMode);
			Assert.Equal('+', viewModel.DirtyIndicator.Value);
			// TitleToTheLeft set to true appears inverted, as TitleToTheRight false.
			Assert.False(viewModel.TitleToTheRight);

			// A second fresh group, so matching values can only come from SaveTo and not from the
			// values set on the first group.
			IOptionGroup saved = GetShellGroup();
			viewModel.SaveTo(saved);
			foreach (string name in new[] { "TabLayout", "TabOrientation", "InsertTabsToTheRight", "InsertTabsNextToActive", "MultiRowTabs", "AutoFillTabs", "BoldTextOnSelectedTabs", "MaxTabWidth", "CloseTabsWithMiddleClick", "CloseButtonShowMode", "DirtyIndicator", "ShowMainFormTitle", "TitleToTheLeft", "AppendActiveWindowCaption", "RichDocTips" })
			{
				// Compared as objects, so each saved value must keep its type as well as its
				// value.
				Assert.Equal(group.GetValue<object>(name), saved.GetValue<object>(name));
			}
		}

		[Fact]
		public void InsertPositionTextsMapOntoTheTwoSavedFlags()
		{
			TabsAndWindowsOptionsViewModel viewModel = new TabsAndWindowsOptionsViewModel();
			IOptionGroup group = GetShellGroup();
			viewModel.LoadFrom(group);

			// Last in the active group saves as to-the-right on and next-to-active off.
			viewModel.InsertTabsPosition = OptionTexts.LastInActiveGroup;
			viewModel.SaveTo(group);
			Assert.True(group.GetValue<bool>("InsertTabsToTheRight"));
			Assert.False(group.GetValue<bool>("InsertTabsNextToActive"));

			// A text that names no position clears both flags: first in the active group.
			viewModel.InsertTabsPosition = "elsewhere";
			// The setter replaces the unknown text right away, with no save in between.
			Assert.Equal(OptionTexts.FirstInActiveGroup, viewModel.InsertTabsPosition);
		}

		[Fact]
		public void MaxTabWidthIsFixedOnlyWhenMultiRowTabsFillTheRow()
		{
			TabsAndWindowsOptionsViewModel viewModel = new TabsAndWindowsOptionsViewModel();
			viewModel.MultiRowTabs = true;
			// Multi-row tabs alone still let the width be set.
			Assert.True(viewModel.CanSetMaxTabWidth);
			viewModel.AutoFillTabs = true;
			Assert.False(viewModel.CanSetMaxTabWidth);
		}

		[Fact]
		public void ShellGroupDefaultsToTheSqlServerShortcutScheme()
		{
			// ActiveShortcutScheme reads MSSMS even though nothing has been set in the group.
			Assert.Equal("MSSMS", GetShellGroup().GetValue<string>("ActiveShortcutScheme"));
		}

		[Fact]
		public void SettingsProviderIsFoundByItsUserSettingsOption()
		{
			// Single fails unless exactly one type in the view model's assembly carries the
			// provider attribute together with option id TabsAndWindows.
			Type provider = typeof(TabsAndWindowsOptionsViewModel).Assembly.GetTypes()
				.Single(t => t.IsDefined(typeof(UserSettingsProviderAttribute), false) && ((UserSettingsOptionAttribute)Attribute.GetCustomAttribute(t, typeof(UserSettingsOptionAttribute))).Id == "TabsAndWindows");
			UserSettingsOptionAttribute option = (UserSettingsOptionAttribute)Attribute.GetCustomAttribute(provider, typeof(UserSettingsOptionAttribute));

			Assert.True(typeof(UserSettingsProvider).IsAssignableFrom(provider));
			Assert.Equal("Environment", option.Category);
			// Placed in the Environment category at order 35.
			Assert.Equal(35, option.Order);
			// Name and Description are resource keys, looked up through the resource manager
			// rather than shown as they are.
			Assert.Equal(OptionTexts.TabsAndWindows, OptionTexts.ResourceManager.GetString(option.Name));
			Assert.False(string.IsNullOrEmpty(OptionTexts.ResourceManager.GetString(option.Description)));
		}
	}
}
