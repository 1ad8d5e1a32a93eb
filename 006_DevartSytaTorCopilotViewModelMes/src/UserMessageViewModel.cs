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
				// An empty formatter result counts as uncached, so Format runs again on every
				// read.
				if (string.IsNullOrEmpty(formattedContent))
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
			base.Reset();
		}

		private bool ContainsCode()
		{
			// The backtick check is computed once and kept; Reset does not clear it.
			return (this.containsCode ?? (this.containsCode = new bool?(Text.Contains("`")))).Value;
		}
	}
}
