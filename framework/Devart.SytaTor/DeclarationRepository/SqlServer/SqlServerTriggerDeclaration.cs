namespace Devart.SytaTor.DeclarationRepository.SqlServer
{
	/// <summary>
	/// A DML trigger; TriggerObject is the table or view it fires on.
	/// </summary>
	public class SqlServerTriggerDeclaration : Declaration
	{
		public SqlServerTriggerDeclaration(string name, IDeclaration schema, IDeclaration triggerObject)
			: base(name, DeclarationType.Trigger, schema)
		{
			TriggerObject = triggerObject;
		}

		public IDeclaration TriggerObject { get; private set; }
	}
}
