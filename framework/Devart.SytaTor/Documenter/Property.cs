namespace Devart.SytaTor.Documenter
{
	/// <summary>
	/// A named value of a documentation model.
	/// </summary>
	public class Property : IProperty
	{
		private readonly string name;
		private readonly string displayName;
		private readonly PresentationType presentationType;

		/// <summary>
		/// Creates a visible value.
		/// </summary>
		public Property(string name, object value, PresentationType presentationType, string displayName)
			: this(name, value, presentationType, true, displayName)
		{
		}

		public Property(string name, object value, PresentationType presentationType, bool visible, string displayName)
		{
			this.name = name;
			this.displayName = displayName;
			this.presentationType = presentationType;
			Value = value;
			Visible = visible;
		}

		public string Name
		{
			get { return name; }
		}

		/// <summary>
		/// The caption; the name when no caption was given.
		/// </summary>
		public string DisplayName
		{
			get { return string.IsNullOrEmpty(displayName) ? name : displayName; }
		}

		public object Value { get; set; }

		public PresentationType PresentationType
		{
			get { return presentationType; }
		}

		public bool Visible { get; set; }

		public IDocModel Owner { get; set; }

		public override string ToString()
		{
			return Value == null ? string.Empty : Value.ToString();
		}
	}
}
