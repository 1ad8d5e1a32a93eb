namespace Devart.SytaTor.Diagramming
{
    /// <summary>
    /// Captions of the diagram's commands and option pages.
    /// </summary>
    internal static class DiagrammingSR
    {
        public static string PageOptions
        {
            get { return "Page"; }
        }

        public static string PrintOptions
        {
            get { return "Print"; }
        }

        public static string BestFitCmdToolTip
        {
            get { return "Best Fit"; }
        }
    }
}
