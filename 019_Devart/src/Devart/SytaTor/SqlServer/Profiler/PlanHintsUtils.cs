/*
 * Builds DevExpress super tooltips for execution plan entities from their PlanHint descriptions. A
 * hint is looked up by the entity's type, falling back to the component PlanDescriptor describes.
 * BuildToolTip adds a centred title and then each category; for every property, one shared
 * ToolTipPropertyInfo reads the value by reflection along a dotted path, rejects empty values, and
 * derives a font plus name and value format strings from the category format. Nested described
 * objects that have their own hint are expanded recursively into the same tooltip. Other values
 * become name-value, value-only or text items, and arrays are split across several lines.
 */
using DevExpress.Utils;
using Devart.SytaTor.SqlServer.Profiler.Hints;
using Devart.SytaTor.SqlServer.Profiler.Models;
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Text.RegularExpressions;

namespace Devart.SytaTor.SqlServer.Profiler
{
	internal static class PlanHintsUtils
	{
		/// <summary>
		/// Throws on null; true when a hint exists for the entity or for its described component.
		/// </summary>
		public static bool CanBuildToolTip(object entity)
		{
			if (entity is null)
				throw new ArgumentNullException("entity");

			return PlanHintsUtils.GetPlanHint(ref entity) != null;
		}

		/// <summary>
		/// entity is passed by ref so the caller continues with the described component when that
		/// is where the hint was found.
		/// </summary>
		private static PlanHint GetPlanHint(ref object entity)
		{
			PlanHint hint = PlanHint.Get(entity.GetType());
			if (hint is null)
			{
				entity = PlanDescriptor.GetDescribedComponent(entity);
				if (entity is null)
					return null;

				hint = PlanHint.Get(entity.GetType());
			}

			return hint;
		}

		public static void BuildToolTip(object entity, DevExpress.Utils.SuperToolTip toolTip)
		{
			// entity may be replaced here by its described component.
			PlanHint hint = PlanHintsUtils.GetPlanHint(ref entity);
			if (hint is null)
				throw new System.InvalidOperationException(string.Format("Could not build tool tip for '{0}' entity. The PlanHint was not found.", entity.GetType().FullName));

			toolTip.Items.Clear();
			toolTip.AllowHtmlText = DefaultBoolean.True;
			toolTip.DistanceBetweenItems = 4;

			// One info object serves the title and every property; each Load resets it first.
			ToolTipPropertyInfo info = new ToolTipPropertyInfo();
			AddTitle(hint, entity, info, toolTip);
			for (int i = 0; i < hint.Categories.Length; i++)
				AddCategory(hint.Categories[i], entity, info, toolTip);
		}

		private static void AddTitle(PlanHint hint, object entity, ToolTipPropertyInfo info, DevExpress.Utils.SuperToolTip toolTip)
		{
			// A hint without a Title adds no title item.
			if (hint.Title is null)
				return;

			DevExpress.Utils.ToolTipTitleItem toolTipTitleItem = null;
			string titleValue;
			// No category is passed, so ValueFormat becomes "{0}" or "{0:format}" and Name stays
			// null.
			if (info.Load(hint.Title, entity, toolTip.Appearance.GetFont().SizeInPoints, null))
			{
				object value = info.Value;
				// Without a title format, strings and enums go through FormatName and other values
				// through ToString.
				if(string.IsNullOrEmpty(hint.Title.Format))
				{
					if(value is string || value.GetType().IsEnum)
						titleValue = PlanTextFormatter.FormatName(value.ToString(), false);
					else
						titleValue = value.ToString();
				}
				else
					titleValue = string.Format(info.ValueFormat, value);
			}
			else
				titleValue = PlanTextFormatter.FormatName(hint.Title.Name, false);

			toolTipTitleItem = new ProfilerToolTipTitleItem(titleValue);
			toolTipTitleItem.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			toolTipTitleItem.Appearance.Options.UseTextOptions = true;
			toolTip.Items.Add(toolTipTitleItem);
		}

		private static void AddCategory(HintCategory category, object entity, ToolTipPropertyInfo info, DevExpress.Utils.SuperToolTip toolTip)
		{
			// Set once the first property with a value is met, so a category whose properties are
			// all empty adds no separator or title.
			bool headerAdded = false;
			for (int i = 0; i < category.Properties.Length; i++)
			{
				HintProperty property = category.Properties[i];
				if (!info.Load(property, entity, toolTip.Appearance.GetFont().SizeInPoints, category))
					continue;

				object value = info.Value;
				Type type = value.GetType();
				AddCategoryHeader(category, toolTip, ref headerAdded);
				// Values of describable class types are expanded through their own hint; without a
				// hint, a non-array value whose ToString equals its type's full name is skipped.
				if (type.IsClass && PlanDescriptor.CanDescribe(type))
				{
					PlanHint nestedHint = PlanHint.Get(type);
					if (nestedHint is null)
					{
						if (!(type.IsArray || !string.Equals(type.FullName, value.ToString())))
							continue;
					}
					else
					{
						for (int j = 0; j < nestedHint.Categories.Length; j++)
							AddCategory(nestedHint.Categories[j], value, info, toolTip);
						continue;
					}
				}

				AddPropertyItems(info, toolTip.Items);
			}
		}

		private static void AddCategoryHeader(HintCategory category, DevExpress.Utils.SuperToolTip toolTip, ref bool headerAdded)
		{
			if (headerAdded)
				return;

			headerAdded = true;
			ToolTipItemCollection items = toolTip.Items;
			// A separator goes in only after a non-separator, non-title item, so there are no
			// doubled separators and none at the top or straight under a title.
			if (items.Count > 0)
			{
				BaseToolTipItem toolTipItem = items[toolTip.Items.Count - 1];
				if (!(toolTipItem is ProfilerToolTipSeparatorItem || toolTipItem is ProfilerToolTipTitleItem))
					items.Add(new ProfilerToolTipSeparatorItem());
			}

			if (!string.IsNullOrEmpty(category.Title))
				items.Add(new ProfilerToolTipTitleItem(PlanTextFormatter.FormatName(category.Title, false), category.ForeColor));
		}

		private static void AddPropertyItems(ToolTipPropertyInfo info, ToolTipItemCollection items)
		{
			// Name is null when the category format has no {1} slot, so only value items are made;
			// each non-null array element gets its own line.
			if (info.Name is null)
			{
				object value = info.Value;
				string format = info.ValueFormat;
				if (value.GetType().IsArray)
				{
					foreach (object rowValue in ((IEnumerable)value))
					{
						if (rowValue != null)
							items.Add(CreateValueItem(rowValue, format, info.Font));
					}

					return;
				}

				items.Add(CreateValueItem(value, format, info.Font));
				return;
			}

			if (!info.Value.GetType().IsArray)
			{
				items.Add(CreateNameValueItem(info));
				return;
			}

			// For a named array, the first element sits beside the name and the remaining elements
			// follow as unnamed lines.
			Array arr = (Array)info.Value;
			if (arr.Length > 0)
			{
				object topValue = arr.GetValue(0);
				if (topValue != null)
					items.Add(CreateNameValueItem(info, topValue));
			}

			for (int i = 1; i < arr.Length; i++)
			{
				object bottomValue = arr.GetValue(i);
				if (bottomValue != null)
				{
					// Later string and enum elements are shown through FormatValue as plain text,
					// without ValueFormat.
					if (bottomValue is string || bottomValue.GetType().IsEnum)
						items.Add(CreateTextItem(PlanTextFormatter.FormatValue(bottomValue.ToString()), info.Font));
					else
						items.Add(CreateValueItem(bottomValue, info.ValueFormat, info.Font));
				}
			}
		}

		private static ToolTipItem CreateNameValueItem(ToolTipPropertyInfo info)
		{
			return CreateNameValueItem(info, info.Value);
		}

		private static ToolTipItem CreateNameValueItem(ToolTipPropertyInfo info, object value)
		{
			string nameFormat = info.NameFormat;
			string valueFormat = info.ValueFormat;
			string name = info.Name;
			ToolTipItem toolTipItem = null;
			// Enums pass through FormatValue and strings through ToString; other values are
			// formatted directly so the format specifier in ValueFormat applies.
			if (value is string || value.GetType().IsEnum)
				toolTipItem = new ProfilerToolTipNameValueItem(string.Format(nameFormat, name), string.Format(valueFormat, value.GetType().IsEnum ? PlanTextFormatter.FormatValue(value.ToString()) : value.ToString()));
			else
				toolTipItem = new ProfilerToolTipNameValueItem(string.Format(nameFormat, name), string.Format(valueFormat, value));

			// A font comes only from a hint property that names one; otherwise the item keeps the
			// tooltip's default.
			if (info.Font != null)
			{
				toolTipItem.Appearance.Font = info.Font;
				toolTipItem.Appearance.Options.UseFont = true;
			}

			return toolTipItem;
		}

		private static ToolTipItem CreateValueItem(object value, string format, System.Drawing.Font font)
		{
			ToolTipItem toolTipItem = null;
			// String values are trimmed before formatting.
			toolTipItem = value is string ? new ProfilerToolTipValueItem(string.Format(format, value.ToString().Trim())) : new ProfilerToolTipValueItem(string.Format(format, value));
			if (font != null)
			{
				toolTipItem.Appearance.Font = font;
				toolTipItem.Appearance.Options.UseFont = true;
			}

			return toolTipItem;
		}

		private static ToolTipItem CreateTextItem(object text, System.Drawing.Font font)
		{
			ToolTipItem toolTipItem = null;
			// Text items bypass any format string; string text is trimmed.
			toolTipItem = text is string ? new ProfilerToolTipValueItem(text.ToString().Trim()) : new ProfilerToolTipValueItem(text.ToString());

			if (font != null)
			{
				toolTipItem.Appearance.Font = font;
				toolTipItem.Appearance.Options.UseFont = true;
			}

			return toolTipItem;
		}
	}

	/// <summary>
	/// Holds the result of loading one hint property; the setters are private, so only Load and
	/// Reset change it.
	/// </summary>
	internal class ToolTipPropertyInfo
	{
		private System.Drawing.Font font;
		private string name;
		private object value;
		private string nameFormat;
		private string valueFormat;

		public System.Drawing.Font Font
		{
			get
			{
				return this.font;
			}
			private set
			{
				this.font = value;
			}
		}

		public string Name
		{
			get
			{
				return this.name;
			}
			private set
			{
				this.name = value;
			}
		}

		public object Value
		{
			get
			{
				return this.value;
			}
			private set
			{
				this.value = value;
			}
		}

		/// <summary>
		/// Null, empty strings, empty warnings, empty unmatched-index sets and empty collections
		/// (including empty arrays) count as no value; anything else needs a non-empty ToString.
		/// </summary>
		public bool HasValue()
		{
			if (this.Value is null)
				return false;

			string text = this.Value as string;
			if (text != null)
				return text.Length > 0;

			WarningsType warnings = this.Value as WarningsType;
			if (warnings != null)
				return !warnings.IsEmpty;

			UnmatchedIndexesType unmatchedIndexes = this.Value as UnmatchedIndexesType;
			if (unmatchedIndexes != null)
				return !unmatchedIndexes.IsEmpty;

			ICollection collection = this.Value as ICollection;
			if (collection != null)
				return collection.Count > 0;

			return this.Value.ToString().Length > 0;
		}

		public string NameFormat
		{
			get
			{
				return this.nameFormat;
			}
			private set
			{
				this.nameFormat = value;
			}
		}

		public string ValueFormat
		{
			get
			{
				return this.valueFormat;
			}
			private set
			{
				this.valueFormat = value;
			}
		}

		public bool Load(HintProperty property, object entity, float fontSize, HintCategory category = null)
		{
			// Reset clears the previous property's state; on an empty value Load returns false and
			// leaves font and formats null.
			this.Reset();
			this.LoadValue(property, entity);
			if (!this.HasValue())
				return false;

			Devart.Shell.Common.Utils.WinUtils.FixFPU();
			this.LoadFont(property, fontSize);
			this.LoadFormats(category, property);
			return true;
		}

		private void LoadFont(HintProperty property, float fontSize)
		{
			if (property.Font is null)
				return;

			// The style string must be a single named FontStyle member; a combined value such as
			// "Bold, Italic" fails IsDefined and gives a regular font. The size always comes from
			// the tooltip.
			if (!string.IsNullOrEmpty(property.Font.FontStyle) && Enum.IsDefined(typeof(FontStyle), property.Font.FontStyle))
			{
				FontStyle fs = (FontStyle)Enum.Parse(typeof(FontStyle), property.Font.FontStyle);
				this.Font = new System.Drawing.Font(property.Font.Name, fontSize, fs);
			}
			else
				this.Font = new System.Drawing.Font(property.Font.Name, fontSize);
		}

		private void LoadFormats(HintCategory category, HintProperty property)
		{
			Match valueMatch = null;
			Match nameMatch = null;
			if (category != null)
			{
				// In the category format, {0} is the name slot and {1} is the value slot. Each
				// match also keeps the literal text up to the next brace, emitted as ${tail}.
				MatchCollection matchCollection = formatRegex.Matches(category.Format);
				// A later match for the same index overrides an earlier one.
				for (int i = 0; i < matchCollection.Count; i++)
				{
					if (matchCollection[i].Groups["index"].Success)
					{
						string value = matchCollection[i].Groups["index"].Value;
						if (value.Equals("0", System.StringComparison.Ordinal))
							nameMatch = matchCollection[i];
						else if (value.Equals("1", System.StringComparison.Ordinal))
							valueMatch = matchCollection[i];
					}
				}
			}

			// Without a {1} slot only ValueFormat is set: category "{0,5} rows" with property
			// format N0 gives "{0,5:N0} rows"; with no category, N0 gives "{0:N0}".
			if (valueMatch is null)
			{
				this.ValueFormat = string.IsNullOrEmpty(property.Format) ? (nameMatch is null ? "{0}" : nameMatch.Value) : (nameMatch is null ? string.Format("{{0:{0}}}", property.Format) : nameMatch.Result(string.Format("{{0${{alignment}}:{0}}}${{tail}}", property.Format)));
				return;
			}

			// Category "{0}: {1,8}" with property format N0 gives NameFormat "{0}: " and
			// ValueFormat "{0,8:N0}"; the property format replaces any format in the category
			// slot.
			Name = string.IsNullOrEmpty(property.DisplayName) ? PlanTextFormatter.FormatName(property.Name, false) : PlanTextFormatter.FormatName(property.DisplayName, false);
			NameFormat = nameMatch is null ? "{0}" : nameMatch.Value;
			ValueFormat = string.IsNullOrEmpty(property.Format) ? valueMatch.Result("{0${alignment}${format}}${tail}") : valueMatch.Result(string.Format("{{0${{alignment}}:{0}}}${{tail}}", property.Format));
		}

		private void LoadValue(HintProperty property, object entity)
		{
			BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty;
			// Walks a dotted path such as A.B.C through every segment but the last; a missing
			// property leaves Value null, and a null value stops the walk, so the last segment is
			// then looked up on the last object reached.
			string[] pathArr = property.Name.Split(new char[] { '.' });
			object obj = entity;
			PropertyInfo perpertyInfo;

			for (int j = 0; j < pathArr.Length - 1; j++)
			{
				perpertyInfo = obj.GetType().GetProperty(pathArr[j], flags);
				if (perpertyInfo == null)
					return;

				object value = perpertyInfo.GetValue(obj, null);
				if (value == null)
					break;

				obj = value;
			}

			// When property.Type is given, the property is also matched on that return type;
			// Type.GetType throws if the type name cannot be resolved.
			perpertyInfo = string.IsNullOrEmpty(property.Type) ? obj.GetType().GetProperty(pathArr[pathArr.Length - 1], flags) : obj.GetType().GetProperty(pathArr[pathArr.Length - 1], flags, System.Type.DefaultBinder, System.Type.GetType(property.Type, true), System.Type.EmptyTypes, null);
			if (perpertyInfo == null)
				return;

			if (perpertyInfo.PropertyType.IsPrimitive || perpertyInfo.PropertyType.IsValueType)
			{
				// A value-typed property with a bool companion named <Name>Specified that is false
				// is skipped unless the hint marks it Required.
				PropertyInfo perpertySpec = perpertyInfo.DeclaringType.GetProperty(string.Format("{0}Specified", pathArr[pathArr.Length - 1]), flags, System.Type.DefaultBinder, typeof(bool), System.Type.EmptyTypes, null);
				if (perpertySpec != null)
				{
					bool specified = (bool)perpertySpec.GetValue(obj, null);
					if (!specified && !property.Required)
						return;
				}
			}

			this.Value = perpertyInfo.GetValue(obj, null);
			// A one-element array is unwrapped to its element; longer arrays are sorted with
			// SpillDetailsComparer.
			if (this.Value != null && this.Value.GetType().IsArray)
			{
				Array array = (Array)this.Value;
				if (array.Length == 1)
				{
					this.Value = array.GetValue(0);
					return;
				}

				Array.Sort(array, new ToolTipPropertyInfo.SpillDetailsComparer());
			}
		}

		private void Reset()
		{
			this.Font = null;
			this.Name = null;
			this.Value = null;
			this.NameFormat = null;
			this.ValueFormat = null;
		}

		/// <summary>
		/// Matches one slot with its trailing text: "{1,-8:N0} rows" gives index 1, alignment
		/// ",-8", format ":N0" including the colon, and tail " rows". ExplicitCapture keeps only
		/// the named groups.
		/// </summary>
		private readonly System.Text.RegularExpressions.Regex formatRegex = new System.Text.RegularExpressions.Regex("{(?'index'[01])(?'alignment',[+-]?\\d+)?(?'format':[^:}]+)?}(?'tail'[^{]*)", System.Text.RegularExpressions.RegexOptions.ExplicitCapture | System.Text.RegularExpressions.RegexOptions.CultureInvariant);

		private class SpillDetailsComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				// Puts a tempdb spill before hash or sort spill details; every other pair is
				// ordered by ToString with the current culture.
				if (x is SpillToTempDbType && (y is HashSpillDetailsType || y is SortSpillDetailsType))
					return -1;

				return string.Compare(x.ToString(), y.ToString());
			}
		}
	}
}
