using System.Windows.Forms;
using Devart.Shell;

namespace App.Trial
{
	/// <summary>
	/// Asks for the activation of a product (published with ActivationRequestedEvent). The one
	/// who handles it sets the result: OK once the product is activated.
	/// </summary>
	internal class ActivationRequest
	{
		private IProductInfo productInfo;

		public ActivationRequest()
		{
			Result = DialogResult.None;
		}

		public IProductInfo ProductInfo
		{
			get
			{
				return productInfo;
			}
		}

		/// <summary>
		/// The outcome of the activation; None until someone handles the request.
		/// </summary>
		public DialogResult Result { get; set; }

		public void HOHRaHdZvW(IProductInfo product)
		{
			productInfo = product;
		}

		public DialogResult Ep5RJe4nYX()
		{
			return Result;
		}
	}
}
