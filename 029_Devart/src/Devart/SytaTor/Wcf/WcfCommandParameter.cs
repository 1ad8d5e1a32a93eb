using System.Data;
using System.Runtime.Serialization;

namespace Devart.SytaTor.Wcf
{
	/// <summary>
	/// A command parameter as it crosses the pipe: name, the provider's type code, direction and
	/// the value's text.
	/// </summary>
	[DataContract(Namespace = "http://schemas.sytator.com/2024/wcf")]
	public class WcfCommandParameter
	{
		[DataMember]
		public string Name { get; set; }

		/// <summary>
		/// The provider's type code (for SQL Server a Devart.Data.SqlServer.SqlType value).
		/// </summary>
		[DataMember]
		public int Type { get; set; }

		[DataMember]
		public ParameterDirection Direction { get; set; }

		[DataMember]
		public string Value { get; set; }
	}
}
