namespace Devart.SytaTor.CodeAnalysis {
	/// <summary>
	/// Analyses scripts by the rules of a profile.
	/// </summary>
	public interface ICodeAnalysisService {
		/// <summary>
		/// Parses the script once and checks it by every enabled rule of the profile.
		/// </summary>
		CodeAnalysisResult Analyze(string script, CodeAnalysisProfile profile);
	}
}
