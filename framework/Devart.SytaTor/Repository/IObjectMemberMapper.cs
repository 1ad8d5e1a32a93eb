namespace Devart.SytaTor.Repository
{
	/// <summary>
	/// A mapper that reads more of its source after Fill: the members of a model when they are
	/// asked for, the content of a model, or a model again.
	/// </summary>
	public interface IObjectMemberMapper : IObjectMapper
	{
		/// <summary>
		/// Reads the members of the kind when the model marks them as not read yet.
		/// </summary>
		void LoadMembers(IObjectRepository repository, IDbObjectModel model, DbObjectType type);

		void LoadUp(IObjectRepository repository, Describe.ModelLoadUpInfo info);

		/// <summary>
		/// Drops the model's members and reads them again.
		/// </summary>
		void Update(IObjectRepository repository, IDbObjectModel model);
	}
}
