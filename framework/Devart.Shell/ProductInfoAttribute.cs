using System;

namespace Devart.Shell
{
	/// <summary>
	/// Names the product build an assembly belongs to. The product info reads it from the product
	/// assembly to build its titles, the settings folder and the edition.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
	public sealed class ProductInfoAttribute : Attribute
	{
		public ProductInfoAttribute(string productName)
		{
			this.ProductName = productName;
		}

		public string ProductName { get; }

		/// <summary>
		/// Appended to the product name in the title; empty leaves the bare name.
		/// </summary>
		public string ProductYear { get; set; }

		/// <summary>
		/// The edition's name, e.g. "Enterprise".
		/// </summary>
		public string ProductEdition { get; set; }

		/// <summary>
		/// The edition's site code ("Ent", "Pro", "Exp", ...), which the feature set of the
		/// edition is chosen by.
		/// </summary>
		public string ProductEditionSite { get; set; }

		public string ProductPrefix { get; set; }

		public string BuildType { get; set; }

		public string CompanyName { get; set; }

		/// <summary>
		/// The folder below the company folder that holds the product's settings.
		/// </summary>
		public string ConfigFolderName { get; set; }
	}
}
