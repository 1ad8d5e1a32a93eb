namespace Devart.SytaTor.DbObjects
{
	/// <summary>
	/// A column's data type by its name; the kinds (numeric, string, ...) are the provider's.
	/// </summary>
	public abstract class DbColumnType : IDbColumnType
	{
		protected DbColumnType(string name)
		{
			Name = (name ?? string.Empty).ToLowerInvariant();
		}

		public string Name { get; private set; }

		public abstract bool IsNumeric { get; }

		public abstract bool IsString { get; }

		public abstract bool IsText { get; }

		public abstract bool IsBinary { get; }

		public override string ToString()
		{
			return Name;
		}

		public static explicit operator string(DbColumnType type)
		{
			return type == null ? null : type.Name;
		}
	}
}
