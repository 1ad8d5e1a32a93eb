namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// The style sheet of the documentation: its name (the css file without extension) and whether
	/// it is a dark one.
	/// </summary>
	public class StyleInfo
	{
		public static readonly StyleInfo Default = new StyleInfo("main", false);

		public StyleInfo(string name, bool isDark)
		{
			Name = name;
			IsDark = isDark;
		}

		public string Name { get; private set; }

		public bool IsDark { get; private set; }

		public static explicit operator string(StyleInfo style)
		{
			return style == null ? null : style.Name;
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
