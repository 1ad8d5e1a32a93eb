namespace Devart.SytaTor.Documenter.Generators
{
	/// <summary>
	/// Generation options for documentation written into a given folder; a subclass sets its
	/// format in ApplyOptions.
	/// </summary>
	internal class DocumentGenerator
	{
		protected readonly GenerationOptions options;
		private readonly string path;

		public DocumentGenerator(string path, GenerationOptions options)
		{
			this.path = path;
			this.options = options ?? new GenerationOptions();
		}

		public GenerationOptions Options
		{
			get { return options; }
		}

		/// <summary>
		/// Points the options at the folder.
		/// </summary>
		public virtual void ApplyOptions()
		{
			if (!string.IsNullOrEmpty(path))
				options.Path = path;
		}
	}
}
