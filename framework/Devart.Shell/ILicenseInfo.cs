namespace Devart.Shell
{
	/// <summary>
	/// The licence state of the running product (the product info implements it too).
	/// </summary>
	public interface ILicenseInfo
	{
		string HardwareId { get; }

		bool Licensed { get; }

		ILicenseOwner Owner { get; }

		bool EvaluationEnabled { get; }

		bool EvaluationExpired { get; }

		int EvaluationDays { get; }

		int EvaluationCurrent { get; }

		int EvaluationDaysLeft { get; }

		/// <summary>
		/// Throws when the product is not licensed; interactive lets the product ask the user.
		/// </summary>
		void ValidateLicense(bool interactive = true);
	}
}
