using Devart.SytaTor;

namespace Search.Models
{
 /// <summary>
 /// A row of a search by name.
 /// </summary>
 internal class SimpleResultItem : SearchItem
 {
  public SimpleResultItem(IFindObjectResult result)
   : base(result)
  {
  }
 }
}
