/*
 * Counts calls: each SomeMethod call adds one to the internal Count.
 */
namespace Obfuscation
{
    public class Mark
    {
        internal int Count;
        public void SomeMethod()
        {
            Count++;
        }
    }
}
