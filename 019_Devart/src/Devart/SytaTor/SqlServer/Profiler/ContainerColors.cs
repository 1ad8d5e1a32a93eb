using Devart.Shell;
using Devart.Shell.Common.Utils;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Devart.SytaTor.SqlServer.Profiler
{
  /// <summary>
  /// Represents a color collection for the <see cref="DiagramQueryPlanContainer"/> element.
  /// </summary>
  internal sealed class ContainerColors
  {
    /// <summary>
    /// Stores instances of the container pens.
    /// </summary>
    private Dictionary<int, System.Drawing.Pen> containerPensList;

    /// <summary>
    /// Stores a color for the container background.
    /// </summary>
    private Color containerBackgroundColor;

    /// <summary>
    /// Stores a color for the container title text.
    /// </summary>
    private Color containerTitleTextColor;

    /// <summary>
    /// Stores a color for the container title background.
    /// </summary>
    private Color containerTitleBackgroundColor;

    /// <summary>
    /// Stores a color for the container border.
    /// </summary>
    private Color containerBorderColor;

    /// <summary>
    /// Stores a font for the container.
    /// </summary>
    private Font containerFont;

    /// <summary>
    /// Initializes a new instance of the <see cref="ContainerColors"/> class.
    /// </summary>
    public ContainerColors()
    {
      this.containerPensList = new Dictionary<int, System.Drawing.Pen>();
      // The FPU is reset before the font is created, so the font is built with the floating-point
      // state WinUtils expects.
      WinUtils.FixFPU();
      this.ContainerFont = new Font("Tahoma", 8F);
    }

    /// <summary>
    /// Gets a color for the container background.
    /// </summary>
    public Color ContainerBackgroundColor
    {
      get { return this.containerBackgroundColor; }
      private set { this.containerBackgroundColor = value; }
    }

    /// <summary>
    /// Gets a color for the container title text.
    /// </summary>
    public Color ContainerTitleTextColor
    {
      get { return this.containerTitleTextColor; }
      private set { this.containerTitleTextColor = value; }
    }

    /// <summary>
    /// Gets a color for the container title background.
    /// </summary>
    public Color ContainerTitleBackgroundColor
    {
      get { return this.containerTitleBackgroundColor; }
      private set { this.containerTitleBackgroundColor = value; }
    }

    /// <summary>
    /// Gets a color for the container border.
    /// </summary>
    public Color ContainerBorderColor
    {
      get { return this.containerBorderColor; }
      private set { this.containerBorderColor = value; }
    }

    /// <summary>
    /// Gets a font for the container.
    /// </summary>
    public Font ContainerFont
    {
      get { return this.containerFont; }
      private set { this.containerFont = value; }
    }

    /// <summary>
    /// Gets a border pen of the specified width.
    /// </summary>
    /// <param name="width">The pen width.</param>
    /// <returns>A cached pen of the specified width.</returns>
    public Pen GetContainerPen(int width)
    {
      Pen pen;
      // Pens are cached by width, so repeated calls with the same width return the same instance;
      // callers must not dispose it.
      if (this.containerPensList.TryGetValue(width, out pen))
      {
        return pen;
      }

      // A cached pen keeps the border color that was current when it was created; pens cached
      // before a later UpdateColors keep the old color.
      pen = new Pen(this.ContainerBorderColor, width);
      this.containerPensList[width] = pen;
      return pen;
    }

    /// <summary>
    /// Updates the colors from the specified visual style.
    /// </summary>
    /// <param name="visualStyleService">The visual style service.</param>
    public void UpdateColors(IVisualStyleService visualStyleService)
    {
      Color titleTextColor = visualStyleService.GetColor(SkinColors.Gray);
      this.ContainerTitleTextColor = titleTextColor;
      // The background and the title text get the same gray.
      this.ContainerBackgroundColor = titleTextColor;
      this.ContainerTitleBackgroundColor = visualStyleService.GetColor(SkinColors.LightGray);
      // An alpha of 180 out of 255 makes the border partly transparent over the skin's blue.
      this.ContainerBorderColor = Color.FromArgb(180, visualStyleService.GetColor(SkinColors.Blue));
    }
  }
}
