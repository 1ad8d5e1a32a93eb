/*
 * Holds an internal counter that SomeMethod increments by one on each call.
 */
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
