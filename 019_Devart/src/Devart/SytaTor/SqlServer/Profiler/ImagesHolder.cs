using Devart.SytaTor.Diagram.Shapes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Devart.SytaTor.SqlServer.Profiler
{
  /// <summary>
  /// Stores a collection of plan images.
  /// </summary>
  /// <remarks>
  /// Provides methods add images to collection and load images from resources.
  /// </remarks>
  internal class ImagesHolder : IDisposable
  {
    /// <summary>
    /// Identifier of the first plan operator image.
    /// </summary>
    private const int FirstPlanImageId = 4500;

    /// <summary>
    /// Identifier of the warning image.
    /// </summary>
    private const int WarningImageId = 2109;

    /// <summary>
    /// Stores the plan images by their identifiers.
    /// </summary>
    private Dictionary<int, XamlImageDiagram> queryPlanImages;

    /// <summary>
    /// Initializes a new instance of the <see cref="ImagesHolder"/> class.
    /// </summary>
    public ImagesHolder()
    {
      // The capacity matches the 85 operator icons; adding the warning icon makes 86 entries.
      this.queryPlanImages = new Dictionary<int, XamlImageDiagram>(85);

      for (int i = 0; i < 85; i++)
      {
        // Operator icons use consecutive identifiers from 4500 to 4584.
        int iconColorId = FirstPlanImageId + i;
        this.queryPlanImages.Add(iconColorId, new XamlImageDiagram(Shell.ServiceManager.Images.GetXaml(iconColorId, false), Shell.SkinColors.Gray));
      }

      this.queryPlanImages.Add(WarningImageId, new XamlImageDiagram(Shell.ServiceManager.Images.GetXaml(WarningImageId, false), Shell.SkinColors.Gray));
    }

    /// <summary>
    /// Gets the image with the specified identifier.
    /// </summary>
    /// <param name="imageId">The image identifier.</param>
    /// <returns>The plan image.</returns>
    public XamlImageDiagram GetImage(int imageId)
    {
      // The indexer throws KeyNotFoundException for an identifier outside the operator range other
      // than the warning image.
      return this.queryPlanImages[imageId];
    }

    /// <summary>
    /// Releases the stored images.
    /// </summary>
    public void Dispose()
    {
      if (this.queryPlanImages != null)
      {
        // Clearing only drops the references; the images themselves are not disposed here.
        this.queryPlanImages.Clear();
      }
    }
  }
}
