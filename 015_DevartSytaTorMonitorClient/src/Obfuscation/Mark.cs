/*
 * Counts calls to SomeMethod in an internal counter field.
 */
namespace Obfuscation {
	public class Mark {
		internal int count;

		public void SomeMethod() {
			++this.count;
		}
	}
}
