/*
 * Four build types. Release has the value zero, which is the enum's default.
 */
namespace Devart.Shell
{
	public enum BuildType
	{
		Release,
		Professional,
		Enterprise,
		Academic
	}
}
