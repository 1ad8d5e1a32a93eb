/*
 * Counts calls to SomeMethod in an internal field that starts at 0.
 */
namespace Obfuscation
{
    public class Mark
    {
        internal int count;
        public void SomeMethod()
        {
            count++;
        }
    }
}
