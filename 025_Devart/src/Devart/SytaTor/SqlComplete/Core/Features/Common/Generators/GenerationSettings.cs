namespace Devart.SytaTor.SqlComplete.Core.Features.Common.Generators
{
	/// <summary>
	/// How NameGenerator writes a name.
	/// </summary>
	internal class GenerationSettings
	{
		public QualificationType Qualification { get; set; }
	}
}
