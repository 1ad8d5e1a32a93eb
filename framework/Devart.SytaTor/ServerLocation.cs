using System;

namespace Devart.SytaTor
{
	/// <summary>
	/// The location of objects read from a server: the connection they were read through. Two
	/// locations are equal when their connections have the same connection string.
	/// </summary>
	public class ServerLocation : ILocation
	{
		public ServerLocation(IDataConnectionSupport connectionSupport)
		{
			ConnectionSupport = connectionSupport;
		}

		public IDataConnectionSupport ConnectionSupport { get; private set; }

		public Guid Provider
		{
			get { return ConnectionSupport != null ? ConnectionSupport.Provider : Guid.Empty; }
		}

		public override bool Equals(object obj)
		{
			ServerLocation other = obj as ServerLocation;
			if (other == null)
			{
				return false;
			}
			if (ReferenceEquals(ConnectionSupport, other.ConnectionSupport))
			{
				return true;
			}
			return ConnectionSupport != null && other.ConnectionSupport != null && string.Equals(ConnectionSupport.ConnectionString, other.ConnectionSupport.ConnectionString, StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			return ConnectionSupport != null && ConnectionSupport.ConnectionString != null ? ConnectionSupport.ConnectionString.GetHashCode() : 0;
		}

		public override string ToString()
		{
			return ConnectionSupport != null ? ConnectionSupport.ServerIdentity : string.Empty;
		}
	}
}
