using System.ComponentModel;
using Devart.Shell;

namespace Devart.SytaTor.Diagramming
{
    /// <summary>
    /// Base of the option groups that hold a diagram's page and print settings; the page
    /// (OptionsPagePage) and print (OptionsPagePrint) option pages edit it by the group's name.
    /// </summary>
    public class DiagrammingOptionsGroup : OptionGroup
    {
        /// <summary>
        /// Whether the diagram is laid out and printed on landscape pages.
        /// </summary>
        [DefaultValue(false)]
        public bool Landscape;

        /// <summary>
        /// Whether the diagram's grid is printed with it.
        /// </summary>
        [DefaultValue(false)]
        public bool PrintGrid;

        /// <summary>
        /// The page options of a diagram these settings give.
        /// </summary>
        public Devart.Diagram.PageOptions PageOptions
        {
            get { return new Devart.Diagram.PageOptions { Landscape = Landscape }; }
        }

        /// <summary>
        /// The print options of a diagram these settings give.
        /// </summary>
        public Devart.Diagram.PrintOptions PrintOptions
        {
            get { return new Devart.Diagram.PrintOptions { PrintGrid = PrintGrid }; }
        }
    }
}
