/*
 * Counts how many times SomeMethod has been called on each instance.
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
