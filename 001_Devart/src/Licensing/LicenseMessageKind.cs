namespace Licensing
{
	/// <summary>
	/// The outcome of a licence check, as the provider reports it to LicenseHelper.
	/// </summary>
	internal enum LicenseMessageKind
	{
		Valid,
		Licensed,
		Evaluation,
		EvaluationExpired,
		LicenseExpired,
		LicenseNotFound,
		InvalidLicense,
		HardwareMismatch,
		UsageTampered,
		ServerValidationFailed,
		NotActivated
	}
}
