/*
 * Defines an empty model class with only a parameterless constructor.
 */
namespace Search.Placeholders
{
 internal class PlaceholderModel
 {
  public PlaceholderModel() { }
 }
}
