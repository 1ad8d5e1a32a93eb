/*
 * Binds the SQL search tool window to the SQL provider id; in the standalone IDE it shows an
 * embedded logo before base initialization runs.
 */
using System.Drawing;
using System.IO;
using System.Reflection;
using Devart.SytaTor.SqlSearch;
using Devart.Shell;

namespace Devart.SytaTor.SqlSearch.SqlServer
{
	[ToolWindow(Id = "B40D5583-8019-491C-B9F3-C558019EA512",
		ImageId = 1303, Name = "SqlSearchCaption", Resource = typeof(SytaTor.CommonServicesSR), Feature="Search")]
	internal class SqlServerSqlSearchToolWindow : Devart.SytaTor.SqlSearch.SqlSearchToolWindow
	{
		public SqlServerSqlSearchToolWindow() : base(SytaTor.Constants.SqlProviderId)
		{

		}

		protected override void Initialize()
		{
			if (ServiceManager.Shell.IdeType == IdeType.Standalone)
			{
				Stream imageStream = Assembly.GetExecutingAssembly()
					.GetManifestResourceStream("Devart.SytaTor.SqlSearch.Images.devart.png");

				// A missing resource yields null, so the logo stays hidden.
				if (imageStream != null)
				{
					logoBox.Image = Image.FromStream(imageStream);
					// Keeps the image's width but fixes the height at 40 pixels.
					logoBox.Size = new Size(logoBox.Image.Width, 40);
					logoBox.Visible = true;
				}
			}

			base.Initialize();
		}
	}
}
