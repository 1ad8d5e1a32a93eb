using Devart.ComponentModel;
using Devart.SytaTor.SqlServer.Trace.Template;

namespace GDzv
{
using Devart.SytaTor.SqlServer.Trace;
	/// <summary>
	/// Represents the xml action used within the session.
	/// </summary>
	internal class MyAction
	{
		private EventAction action;
		private bool isChecked;
		private string name;
		private string description;

		/// <summary>
		/// Returns corresponding <see cref="EventAction"/> for this action.
		/// </summary>
		public static explicit operator EventAction(MyAction myAction)
		{
			// Hands out the wrapped instance itself, so MatchesAction compares it with Equals
			// against other wrappers.
			return myAction.action;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MyAction"/> class.
		/// </summary>
		/// <param name="action">The <see cref="EventAction"/> that is mapped to this instance.</param>
		/// <param name="formatter">The formatter of the displayed name.</param>
		public MyAction(EventAction action, ProfilerEnvironment formatter)
		{
			// The formatter is not checked here; a null formatter fails on the next line.
			Argument.VerifyNotNull(action, "action");

			this.action = action;
			// Only the displayed name is formatted; matching always uses the wrapped action, so
			// renaming Name does not affect lookups.
			Name = formatter.GetObjectCaption(this.action.Name);			
			Description=this.action.Description;
		}

		/// <summary>
		/// Gets ot sets if this instance is selected.
		/// </summary>
		public bool Checked
		{
			get { return isChecked; }
			set { isChecked = value; }
		}

		/// <summary>
		/// Gets the name of this <see cref="EventAction"/>.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets the description of this <see cref="EventAction"/>.
		/// </summary>
		public string Description
		{
			get { return description; }
			private set { description = value; }
		}

		/// <summary>
		/// Returns string that represents <see cref="MyAction"/> instance.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		/// <summary>
		/// Verifies that <see cref="MyAction"/> corresponds to the specified <see cref="XmlAction"/>.
		/// </summary>
		/// <param name="xmlAction">A <see cref="XmlAction"/> to verify.</param>
		/// <returns>
		/// <see langword="true"/> if <see cref="MyAction"/> corresponds to the passed <see cref="XmlAction"/> (i.e. represent the same event); 
		/// otherwise, <see langword="false"/>.
		/// </returns>
		public bool MatchesXmlAction(XmlAction xmlAction)
		{
			return action.Matches(xmlAction);
		}

		/// <summary>
		/// Verifies that <see cref="MyAction"/> corresponds to the specified <see cref="EventAction"/>.
		/// </summary>
		/// <param name="other">A <see cref="EventAction"/> to verify.</param>
		/// <returns>
		/// <see langword="true"/> if <see cref="MyAction"/> corresponds to the passed <see cref="EventAction"/> (i.e. represent the same event); 
		/// otherwise, <see langword="false"/>.
		/// </returns>
		public bool MatchesAction(EventAction other)
		{
			// Depends on the Equals defined by EventAction, which lets actions from a new read match
			// earlier ones.
			return action.Equals(other);
		}
	}
}
