using System;

using Devart.SytaTor.Copilot.Data;


namespace Devart.SytaTor.Copilot.ViewModel.Message
{
	public class UserMessageViewModel :
		MessageViewModel
	{
		private string formattedContent;
		private bool? containsCode;

		internal UserMessageViewModel(CopilotMessageModel message, IMarkdownFormatter formatter)
			: base(message, formatter, null)
		{
		}

		public override bool StatusVisible => false;

		public override string Content
		{
			get
			{
				// The formatter's output is kept until Reset, an empty one as well.
				if (formattedContent == null)
				{
					if (String.IsNullOrEmpty(Text) || !ContainsCode())
					{
						return Text;
					}

					return formattedContent = GetFormatter().Format(Text);
				}

				return formattedContent;
			}
		}

		public override void Reset()
		{
			formattedContent = null;
			containsCode = null;
			base.Reset();
		}

		private bool ContainsCode()
		{
			// The backtick check is computed once and kept until Reset.
			return (this.containsCode ?? (this.containsCode = new bool?(Text.Contains("`")))).Value;
		}
	}
}
