/*
 * Holds a counter that SomeMethod raises by one per call.
 */
using System.Reflection;

namespace Obfuscation
{
    public class Mark
    {
        internal int counter;

        public void SomeMethod()
        {
            counter++;
        }
    }
}
