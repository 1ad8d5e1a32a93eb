/*
 * Holds a counter that SomeMethod raises by one per call.
 */
namespace Obfuscation
{
    public class Mark
    {
        internal int _count;
        public void SomeMethod()
        {
            _count++;
        }
    }
}
