/*
 * Three constraint kinds: Pixel and Absolute alias Fixed, Percentage and Relative alias Percental.
 */
namespace Devart.SytaTor.Monitor.Client
{
  public enum LayoutConstraintType
  {
    None,
    Fixed,
    Percental,
    Pixel = Fixed,
    Absolute = Fixed,
    Percentage = Percental,
    Relative = Percental
  }
}
