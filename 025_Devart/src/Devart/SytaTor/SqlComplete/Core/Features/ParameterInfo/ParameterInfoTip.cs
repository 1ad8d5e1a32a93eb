using System.Drawing;
using System.Windows.Forms;

namespace Devart.SytaTor.SqlComplete.Core.Features.ParameterInfo
{
	/// <summary>
	/// The parameter info shown under the caret of an editor until ")" or Escape is typed.
	/// </summary>
	internal class ParameterInfoTip : Label
	{
		public ParameterInfoTip(TextBoxBase editor, string text)
		{
			Text = text;
			Font = editor.Font;
			AutoSize = true;
			BorderStyle = BorderStyle.FixedSingle;
			BackColor = SystemColors.Info;
			ForeColor = SystemColors.InfoText;
		}
	}
}
