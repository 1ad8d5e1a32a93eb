namespace Devart.SytaTor.Security
{
	/// <summary>
	/// A member of a role: the member principal's id (-1 when not known) and name.
	/// </summary>
	public class RoleMember
	{
		public RoleMember(int memberId, string name)
		{
			MemberId = memberId;
			Name = name;
		}

		public int MemberId { get; set; }

		public string Name { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
