namespace VaultLib
{
	/// <summary>
	/// Status codes the server puts first in its faults (read by SoapExceptions).
	/// </summary>
	public enum VaultStatusCode
	{
		Success = 0,
		FailInvalidPassword = 1101,
		FailServiceVersionNotSupported = 1021,
		eCannotLockForFolderExport = 1400
	}
}
