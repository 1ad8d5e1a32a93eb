/*
 * Adapts the shared SQL search tool window to the SQL Server provider, showing a logo only under
 * Visual Studio and hiding it whenever the window is too narrow.
 */
using System;
using System.Windows.Forms;
using Devart.Shell;
using Devart.SytaTor.SqlSearch;
using Devart.SytaTor;
using Devart.Windows.Forms.Properties;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Utils.Svg;

namespace Devart.SytaTor.SqlSearch.SqlServer
{
    [ToolWindowLayout(Style = ToolWindowStyle.FloatingWindow)]
    [ToolWindow(
        Id = "B40D5583-8019-491C-B9F3-C558019EA512",
        Name = "SqlSearchCaption",
        ImageId = 1303,
        Resource = typeof(CommonServicesSR),
        Feature = "Search")]
    class SqlSearchToolWindow : Devart.SytaTor.SqlSearch.SqlSearchToolWindow
    {
        /// <summary>
        /// Set only under Visual Studio, so resizing never reveals the logo in other hosts.
        /// </summary>
        readonly bool isVisibleLabelLogo;
        public SqlSearchToolWindow()
            : base(Constants.SqlProviderId)
        {
            if (ServiceManager.Shell.IdeType == IdeType.VisualStudio)
            {
                pbLogo.ImageOptions.SvgImage = Devart.Windows.Forms.Properties.Resources.Devart;
                pbLogo.Visible = true;
                isVisibleLabelLogo = true;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Needs 800 scaled units plus the logo width; with a threshold of 800 and a 120-wide
            // logo, a 900-wide window hides it.
            if (isVisibleLabelLogo)
                pbLogo.Visible = this.Width >= ScaleDPI.ScaleHorizontal(800) + pbLogo.Width;
        }
    }
}
