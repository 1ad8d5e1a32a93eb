using System;
using System.Xml.Serialization;

namespace VaultLib
{
	/// <summary>
	/// A date as the Vault server and the binary records carry it.
	/// </summary>
	[Serializable]
	public struct VaultDateTime
	{
		private DateTime _dt;

		public VaultDateTime(long ticks)
		{
			_dt = new DateTime(ticks);
		}

		public VaultDateTime(DateTime dt)
		{
			_dt = dt;
		}

		/// <summary>
		/// The date as XML text (the SOAP wire form).
		/// </summary>
		[XmlText]
		public DateTime Value
		{
			get { return _dt; }
			set { _dt = value; }
		}

		public long Ticks
		{
			get { return _dt.Ticks; }
		}

		/// <summary>
		/// Takes the ticks as UTC and gives the local time.
		/// </summary>
		public VaultDateTime ToLocalTime()
		{
			if (_dt == DateTime.MinValue || _dt == DateTime.MaxValue)
				return this;
			return new VaultDateTime(DateTime.SpecifyKind(_dt, DateTimeKind.Utc).ToLocalTime());
		}

		/// <summary>
		/// The date in UTC.
		/// </summary>
		public DateTime ToUniversalDateTime()
		{
			if (_dt == DateTime.MinValue || _dt == DateTime.MaxValue || _dt.Kind == DateTimeKind.Utc)
				return _dt;
			return _dt.ToUniversalTime();
		}

		public static implicit operator DateTime(VaultDateTime vdt)
		{
			return vdt._dt;
		}

		public static implicit operator VaultDateTime(DateTime dt)
		{
			return new VaultDateTime(dt);
		}

		public override string ToString()
		{
			return _dt.ToString();
		}
	}
}
