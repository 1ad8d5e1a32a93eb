namespace Devart.SytaTor.Documenter.SqlServer
{
	/// <summary>
	/// The extended properties of the rules (read by ObjectExtendedPropertiesReader with the other schema objects).
	/// </summary>
	internal class RuleExtendedPropertiesReader : CatalogExtendedPropertiesReader
	{
		public RuleExtendedPropertiesReader()
			: base("Rule Extended Properties", DbObjectType.Rule, null)
		{
		}

		protected override string SelectQuery()
		{
			return null;
		}
	}
}
