namespace Devart.SytaTor.DbObjectModels.SqlServer
{
	/// <summary>
	/// The model of a rule of SQL Server; its CREATE RULE text is the definition.
	/// </summary>
	public class SqlRuleModel : SourceObjectModel
	{
		public SqlRuleModel(ObjectModelName name, ILocation location)
			: base(name, DbObjectType.Rule, location)
		{
		}
	}
}
