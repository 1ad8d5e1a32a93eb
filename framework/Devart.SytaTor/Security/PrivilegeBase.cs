using System;

namespace Devart.SytaTor.Security
{
	/// <summary>
	/// A permission by name; AdminOption is the right to grant it on (WITH GRANT OPTION).
	/// </summary>
	public abstract class PrivilegeBase : ICloneable
	{
		protected PrivilegeBase(string name)
		{
			Name = name;
		}

		public string Name { get; set; }

		public virtual bool AdminOption { get; set; }

		public virtual object Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
