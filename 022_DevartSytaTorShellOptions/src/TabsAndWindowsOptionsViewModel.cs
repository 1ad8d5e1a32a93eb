/*
 * Holds the editable tab and window layout options as change-notifying properties. LoadFrom reads
 * them from an IOptionGroup by string key, and SaveTo writes them back under the same keys. Three
 * properties have no field of their own: TitleToTheRight, InsertTabsPosition and
 * CanSetMaxTabWidth. They are computed from stored fields, so setters of the fields they depend on
 * raise extra notifications for them. The second namespace declares an empty settings provider,
 * marked by attributes, for the TabsAndWindows option page.
 */
using Devart.ComponentModel.MVVM;
using Devart.SytaTor.Shell.Properties;
using DevExpress.XtraTab;
using System;
using Devart.Windows.Forms.XtraEditors.Controls;
using Devart.Shell;

namespace Devart.SytaTor.Shell.Options
{
	public class TabsAndWindowsOptionsViewModel : ViewModelBase
	{
		private bool showMainFormTitle;

		private bool titleToTheLeft;

		private bool appendActiveWindowCaption;

		private TabHeaderLocation tabLayout;

		private TabOrientation tabOrientation;

		/// <summary>
		/// Together with insertTabsNextToActive, this flag encodes one of four insert positions,
		/// which InsertTabsPosition exposes as a single display string.
		/// </summary>
		private bool insertTabsToTheRight;

		private bool insertTabsNextToActive;

		private bool multiRowTabs;

		private bool autoFillTabs;

		private bool boldTextOnSelectedTabs;

		private int maxTabWidth;

		private bool closeTabsWithMiddleClick;

		private ClosePageButtonShowMode closeButtonShowMode;

		private CharItem dirtyIndicator;

		private bool richDocTips;

		public bool ShowMainFormTitle
		{
			get
			{
				return showMainFormTitle;
			}
			set
			{
				SetPropertyValue(ref showMainFormTitle, value, null, "ShowMainFormTitle");
			}
		}

		public bool TitleToTheLeft
		{
			get
			{
				return titleToTheLeft;
			}
			set
			{
				// TitleToTheRight is derived from this field, so it is notified only when
				// SetPropertyValue reports that the value changed.
				if (SetPropertyValue(ref titleToTheLeft, value, null, "TitleToTheLeft"))
				{
					OnPropertyChanged("TitleToTheRight");
				}
			}
		}

		public bool TitleToTheRight
		{
			get
			{
				return !TitleToTheLeft;
			}
			set
			{
				// Writing through TitleToTheLeft makes both title properties raise their change
				// notifications.
				TitleToTheLeft = !value;
			}
		}

		public bool AppendActiveWindowCaption
		{
			get
			{
				return appendActiveWindowCaption;
			}
			set
			{
				SetPropertyValue(ref appendActiveWindowCaption, value, null, "AppendActiveWindowCaption");
			}
		}

		public TabHeaderLocation TabLayout
		{
			get
			{
				return tabLayout;
			}
			set
			{
				SetPropertyValue(ref tabLayout, value, null, "TabLayout");
			}
		}

		public TabOrientation TabOrientation
		{
			get
			{
				return tabOrientation;
			}
			set
			{
				SetPropertyValue(ref tabOrientation, value, null, "TabOrientation");
			}
		}

		public string InsertTabsPosition
		{
			// Maps the two flags to a resource string. Right with next-to-active gives
			// AfterActiveTab, right alone gives LastInActiveGroup, next-to-active alone gives
			// BeforeActiveTab, and neither gives FirstInActiveGroup.
			get
			{
				if (insertTabsToTheRight)
				{
					if (!insertTabsNextToActive)
					{
						return Resources.LastInActiveGroup;
					}
					return Resources.AfterActiveTab;
				}
				if (!insertTabsNextToActive)
				{
					return Resources.FirstInActiveGroup;
				}
				return Resources.BeforeActiveTab;
			}
			set
			{
				// Skips the work when the value already matches, so no notification fires. A
				// string equal to none of the four resources clears both flags, which reads back
				// as FirstInActiveGroup.
				if (!(value == InsertTabsPosition))
				{
					// Example: AfterActiveTab sets insertTabsNextToActive to true here and
					// insertTabsToTheRight to true on the next line.
					insertTabsNextToActive = value == Resources.BeforeActiveTab || value == Resources.AfterActiveTab;
					insertTabsToTheRight = value == Resources.AfterActiveTab || value == Resources.LastInActiveGroup;
					RaisePropertyChanged("InsertTabsPosition");
				}
			}
		}

		public bool MultiRowTabs
		{
			get
			{
				return multiRowTabs;
			}
			set
			{
				// CanSetMaxTabWidth depends on this property and on AutoFillTabs, so a change to
				// either re-notifies it.
				if (SetPropertyValue(ref multiRowTabs, value, null, "MultiRowTabs"))
				{
					OnPropertyChanged("CanSetMaxTabWidth");
				}
			}
		}

		public bool AutoFillTabs
		{
			get
			{
				return autoFillTabs;
			}
			set
			{
				if (SetPropertyValue(ref autoFillTabs, value, null, "AutoFillTabs"))
				{
					OnPropertyChanged("CanSetMaxTabWidth");
				}
			}
		}

		public bool BoldTextOnSelectedTabs
		{
			get
			{
				return boldTextOnSelectedTabs;
			}
			set
			{
				SetPropertyValue(ref boldTextOnSelectedTabs, value, null, "BoldTextOnSelectedTabs");
			}
		}

		public int MaxTabWidth
		{
			get
			{
				return maxTabWidth;
			}
			set
			{
				SetPropertyValue(ref maxTabWidth, value, null, "MaxTabWidth");
			}
		}

		public bool CanSetMaxTabWidth
		{
			get
			{
				// This is false only when multi-row and auto-fill are both on. For example,
				// MultiRowTabs true with AutoFillTabs false gives true.
				return !MultiRowTabs || !AutoFillTabs;
			}
		}

		public bool CloseTabsWithMiddleClick
		{
			get
			{
				return closeTabsWithMiddleClick;
			}
			set
			{
				SetPropertyValue(ref closeTabsWithMiddleClick, value, null, "CloseTabsWithMiddleClick");
			}
		}

		public ClosePageButtonShowMode CloseButtonShowMode
		{
			get
			{
				return closeButtonShowMode;
			}
			set
			{
				SetPropertyValue(ref closeButtonShowMode, value, null, "CloseButtonShowMode");
			}
		}

		public CharItem DirtyIndicator
		{
			get
			{
				return dirtyIndicator;
			}
			set
			{
				SetPropertyValue(ref dirtyIndicator, value, null, "DirtyIndicator");
			}
		}

		public bool RichDocTips
		{
			get
			{
				return richDocTips;
			}
			set
			{
				SetPropertyValue(ref richDocTips, value, null, "RichDocTips");
			}
		}

		internal void LoadFrom(IOptionGroup options)
		{
			TabLayout = options.GetValue<TabHeaderLocation>("TabLayout");
			TabOrientation = options.GetValue<TabOrientation>("TabOrientation");
			// These fields are written directly, which skips the InsertTabsPosition setter and its
			// string matching. The raise that follows then notifies the combined property once.
			insertTabsToTheRight = options.GetValue<bool>("InsertTabsToTheRight");
			insertTabsNextToActive = options.GetValue<bool>("InsertTabsNextToActive");
			RaisePropertyChanged("InsertTabsPosition");
			MultiRowTabs = options.GetValue<bool>("MultiRowTabs");
			AutoFillTabs = options.GetValue<bool>("AutoFillTabs");
			BoldTextOnSelectedTabs = options.GetValue<bool>("BoldTextOnSelectedTabs");
			MaxTabWidth = options.GetValue<int>("MaxTabWidth");
			CloseTabsWithMiddleClick = options.GetValue<bool>("CloseTabsWithMiddleClick");
			CloseButtonShowMode = options.GetValue<ClosePageButtonShowMode>("CloseButtonShowMode");
			// The stored value is a raw char that is wrapped here. SaveTo unwraps it through
			// DirtyIndicator.Value.
			DirtyIndicator = new DirtyIndicator(options.GetValue<char>("DirtyIndicator"));
			ShowMainFormTitle = options.GetValue<bool>("ShowMainFormTitle");
			// Assigning through the property also notifies TitleToTheRight when the value changes.
			TitleToTheLeft = options.GetValue<bool>("TitleToTheLeft");
			AppendActiveWindowCaption = options.GetValue<bool>("AppendActiveWindowCaption");
			RichDocTips = options.GetValue<bool>("RichDocTips");
		}

		/// <summary>
		/// Uses the same keys as LoadFrom. The insert position is stored as its two underlying
		/// flags, not as the localized display string.
		/// </summary>
		internal void SaveTo(IOptionGroup options)
		{
			options.SetValue("TabLayout", TabLayout);
			options.SetValue("TabOrientation", TabOrientation);
			options.SetValue("InsertTabsToTheRight", insertTabsToTheRight);
			options.SetValue("InsertTabsNextToActive", insertTabsNextToActive);
			options.SetValue("MultiRowTabs", MultiRowTabs);
			options.SetValue("AutoFillTabs", AutoFillTabs);
			options.SetValue("BoldTextOnSelectedTabs", BoldTextOnSelectedTabs);
			options.SetValue("MaxTabWidth", MaxTabWidth);
			options.SetValue("CloseTabsWithMiddleClick", CloseTabsWithMiddleClick);
			options.SetValue("CloseButtonShowMode", CloseButtonShowMode);
			// This reads Value from the current DirtyIndicator, so a non-null one must have been
			// assigned first, for example by LoadFrom.
			options.SetValue("DirtyIndicator", DirtyIndicator.Value);
			options.SetValue("ShowMainFormTitle", ShowMainFormTitle);
			options.SetValue("TitleToTheLeft", TitleToTheLeft);
			options.SetValue("AppendActiveWindowCaption", AppendActiveWindowCaption);
			options.SetValue("RichDocTips", RichDocTips);
		}
	}
}
namespace Devart.SytaTor.Shell.Options
{
	/// <summary>
	/// The attributes give the page its key, category, sort order and name. Name and Description
	/// are resource names resolved against the Resources type.
	/// </summary>
	[UserSettingsOption("TabsAndWindows", Order = 35, Category = "Environment", Name = "TabsAndWindows", Description = "TabsAndWindowsDescription", Resource = typeof(Resources))]
	[OptionsUserSettingsCategory]
	[UserSettingsProvider]
	internal class TabsAndWindowsSettingsProvider : global::Devart.Shell.Common.UserSettingsProvider
	{
	}
}
