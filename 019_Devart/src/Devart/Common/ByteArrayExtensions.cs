using System.Text;

namespace Devart.Common
{
	/// <summary>
	/// Binary values as T-SQL writes them.
	/// </summary>
	internal static class ByteArrayExtensions
	{
		/// <summary>
		/// The bytes as a hexadecimal literal, e.g. 0x05000A.
		/// </summary>
		public static string ToHexWithPrefix(this byte[] value)
		{
			var text = new StringBuilder(2 + value.Length * 2);
			text.Append("0x");
			foreach (byte b in value)
			{
				text.Append(b.ToString("X2"));
			}
			return text.ToString();
		}
	}
}
