namespace Devart.SytaTor.Utils.Profiles {
	/// <summary>
	/// Which state a new profile starts from.
	/// </summary>
	public enum ProfileKind {
		/// <summary>
		/// Every rule at its default state.
		/// </summary>
		Default,

		/// <summary>
		/// The default states, then the states the user saved in the options.
		/// </summary>
		User
	}
}
