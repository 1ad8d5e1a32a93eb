using System;
using System.ComponentModel;
using System.Security.Cryptography;
using System.Text;
using Devart.Shell;

namespace Devart.SytaTor.Trial
{
	/// <summary>
	/// The licence state of the product as the shell asks for it (ILicenseInfo). A licence is in
	/// force only with a licence owner that a licence key has been verified for; this build holds
	/// no licence key, so no owner is ever set and the product reports no licence. The
	/// evaluation figures come from <see cref="TrialState"/> and grant nothing.
	/// </summary>
	public static class ProductLicense
	{
		private static string hardwareId;

		/// <summary>
		/// The identity of this machine that a licence is bound to: a digest of the machine name,
		/// the operating system and the processor count, as five groups of four hex digits.
		/// </summary>
		public static string HardwareId
		{
			get
			{
				if (hardwareId == null)
				{
					string machine = Environment.MachineName + "|" + Environment.OSVersion.Platform + "|" + Environment.ProcessorCount;
					byte[] digest;
					using (SHA1 sha1 = SHA1.Create())
					{
						digest = sha1.ComputeHash(Encoding.UTF8.GetBytes(machine));
					}
					StringBuilder id = new StringBuilder();
					for (int index = 0; index < 10; index++)
					{
						if (index > 0 && index % 2 == 0)
						{
							id.Append('-');
						}
						id.Append(digest[index].ToString("X2"));
					}
					hardwareId = id.ToString();
				}
				return hardwareId;
			}
		}

		/// <summary>
		/// The holder of the licence in force; null while no licence is in force.
		/// </summary>
		public static ILicenseOwner Owner
		{
			get
			{
				return null;
			}
		}

		/// <summary>
		/// True only while a licence is in force (see <see cref="Owner"/>).
		/// </summary>
		public static bool Licensed
		{
			get
			{
				return Owner != null;
			}
		}

		/// <summary>
		/// The evaluation applies while the product is not licensed.
		/// </summary>
		public static bool EvaluationEnabled
		{
			get
			{
				return !Licensed;
			}
		}

		/// <summary>
		/// The days of the evaluation used so far, today included.
		/// </summary>
		public static int EvaluationCurrent
		{
			get
			{
				return TrialState.KlcNKqjVfl();
			}
		}

		public static int EvaluationDays
		{
			get
			{
				return TrialState.JPONtRtSCk();
			}
		}

		/// <summary>
		/// The days left, today counted as one of them; 0 once the evaluation has expired.
		/// </summary>
		public static int EvaluationDaysLeft
		{
			get
			{
				if (EvaluationExpired)
				{
					return 0;
				}
				return EvaluationDays - EvaluationCurrent + 1;
			}
		}

		public static bool EvaluationExpired
		{
			get
			{
				return TrialState.L4qNidN6j7();
			}
		}

		/// <summary>
		/// The product has a free Express edition that an evaluation which has run out may fall
		/// back to.
		/// </summary>
		public static bool ExpressAllowed
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Throws LicenseException unless a licence is in force. The message tells whether the
		/// evaluation has also run out; interactive callers show it to the user.
		/// </summary>
		public static void ValidateLicense(IProductInfo productInfo, bool interactive)
		{
			if (Licensed)
			{
				return;
			}
			string product = productInfo != null ? productInfo.GetString(ProductInfoString.ProductName) : string.Empty;
			if (string.IsNullOrEmpty(product))
			{
				product = "the product";
			}
			string message = EvaluationExpired
				? string.Format("The evaluation period of {0} has expired and no valid licence was found.", product)
				: string.Format("No valid licence of {0} was found.", product);
			throw new LicenseException(productInfo != null ? productInfo.GetType() : typeof(ProductLicense), productInfo, message);
		}
	}
}
