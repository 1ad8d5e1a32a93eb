/*
 * Counts calls to SomeMethod in a field that other code in the same assembly can read.
 */
namespace Obfuscation
{
  public class Mark
  {
    internal int Counter;

    public void SomeMethod()
    {
      Counter++;
    }
  }
}
