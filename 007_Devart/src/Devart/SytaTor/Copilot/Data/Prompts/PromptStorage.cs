using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Devart.SytaTor.Copilot.Data.Prompts
{
	/// <summary>
	/// The prompts the user sent, newest last, so that the window can offer them again.
	/// </summary>
	public class PromptStorage
	{
		public const int Capacity = 50;

		private readonly List<string> prompts = new List<string>();

		public ReadOnlyCollection<string> Prompts
		{
			get
			{
				return prompts.AsReadOnly();
			}
		}

		/// <summary>
		/// Keeps the prompt once (a repeat moves to the end); the oldest goes past Capacity.
		/// </summary>
		public void Add(string prompt)
		{
			if (string.IsNullOrWhiteSpace(prompt))
			{
				return;
			}
			prompts.Remove(prompt);
			prompts.Add(prompt);
			if (prompts.Count > Capacity)
			{
				prompts.RemoveAt(0);
			}
		}
	}
}
