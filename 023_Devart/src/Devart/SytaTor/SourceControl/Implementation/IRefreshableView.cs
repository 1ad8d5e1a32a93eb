/*
 * Lets a view be refreshed on demand and restyled when the visual style changes.
 */
namespace Devart.SytaTor.SourceControl.Implementation
{
    internal interface IRefreshableView
    {
        void DoRefresh();

        void OnDefaultStyleChanged(Devart.Shell.IVisualStyleService styleService);
    }
}
