using System;
using System.Collections;
using System.ComponentModel;
using System.IO;

namespace Licensing
{
	internal partial class ApplicationLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// The provider's settings (decrypted from its settings resource) or a licence's terms
		/// (decrypted from a licence). The block is a 4-byte signature length, the RSA signature
		/// and the signed body; bdv checks the signature, bdy reads the body.
		/// </summary>
		internal partial class LicenseSettings
		{
			/// <summary>The key that signs licences, read from the settings resource once.</summary>
			internal static LicenseBlock Licenses;

			internal bool bba;   // valid at run time
			internal bool bbb;   // valid at design time
			internal bool bbc;   // hardware lock applies at design time only
			internal bool bbd;   // confirm with the licence server
			internal bool bbe;   // needs activation
			internal string bbf = string.Empty; // licence type
			internal string bbg = string.Empty; // licence edition
			internal bool bbh;   // floating licence, activated by the licence server
			internal bool bbi;   // hardware lock
			internal bool bbj;   // hardware lock: network adapter
			internal bool bbk;   // hardware lock: processor
			internal bool bbl;   // hardware lock: disk
			internal bool bbm;   // hardware lock: operating system
			internal bool bbn;   // hardware lock: BIOS
			internal bool bbo;   // versioned: bbq names the product version
			internal bool bbp;   // a licence, not an evaluation
			internal string bbq = string.Empty; // product version
			internal bool bbr;   // hardware lock: board
			internal bool bbs;   // the licence carries its own evaluation locks
			internal bool bbt;   // settings: the block is in force; licence: revoked
			internal string bbu = string.Empty; // licence server address
			internal bool bbv;   // server confirmation may be skipped for bbw days
			internal int bbw;    // days between server confirmations
			internal string bbx = string.Empty; // hardware ID the licence is bound to
			internal int bby;    // server retries
			internal int bbz;    // hardware components that may differ
			internal bool bcb;   // days lock
			internal int bcc;    // days
			internal bool bcd;   // expiration date lock
			internal DateTime bce; // expiration date
			internal bool bcf;   // executions lock
			internal int bcg;    // executions
			internal bool bch;   // run-time lock
			internal int bci;    // minutes per run
			internal bool bcj;   // global time lock
			internal int bck;    // minutes in all
			internal bool bcl;   // instances lock
			internal int bcm;    // instances
			internal bool bcn;   // a licence is required (no evaluation)
			internal bool bco;   // expire only when every lock has expired
			internal bool bcp;   // look for saved keys and licence resources
			internal bool bcq;   // look for licence files
			internal bool bcr;   // end the process on expiry
			internal bool bcs;   // run without a licence
			internal bool bct;   // show the days-expired message
			internal bool bcu;   // show the date-expired message
			internal bool bcv;   // show the executions-expired message
			internal bool bcx;   // show the no-licence message
			internal bool bcy;   // show the instances message
			internal bool bcz;   // show the run-time-expired message
			internal bool bda;   // show the evaluation message
			internal bool bdb;
			internal bool bdc;
			internal bool bdd;
			internal string bde = string.Empty; // days-expired message
			internal string bdf = string.Empty; // date-expired message
			internal string bdg = string.Empty; // executions-expired message
			internal string bdh = string.Empty; // no-licence message
			internal string bdi = string.Empty; // instances message
			internal string bdj = string.Empty; // run-time-expired message
			internal string bdl = string.Empty; // evaluation message
			internal string bdm = string.Empty;
			internal string bdn = string.Empty;
			internal string bdo = string.Empty;
			internal bool bdp;   // re-check periodically while unlicensed
			internal int bdq;    // seconds before the first re-check
			internal string bds = string.Empty; // licence file pattern
			internal Hashtable bdt = new Hashtable(); // assembly bindings and extra licence data

			/// <summary>
			/// True when the block carries a valid signature of the licence key.
			/// </summary>
			internal bool bdv(byte[] c)
			{
				return IsLicenseValid(c);
			}

			/// <summary>
			/// Reads the signed body into the fields; false for a block that does not parse.
			/// </summary>
			internal bool bdy(byte[] c)
			{
				try
				{
					MemoryStream stream = new MemoryStream(c);
					BinaryReader reader = new BinaryReader(stream);
					reader.ReadBytes(reader.ReadInt32());
					bba = reader.ReadBoolean();
					bbb = reader.ReadBoolean();
					bbc = reader.ReadBoolean();
					bbd = reader.ReadBoolean();
					bbe = reader.ReadBoolean();
					bbf = reader.ReadString();
					bbg = reader.ReadString();
					bbh = reader.ReadBoolean();
					bbi = reader.ReadBoolean();
					bbj = reader.ReadBoolean();
					bbk = reader.ReadBoolean();
					bbl = reader.ReadBoolean();
					bbm = reader.ReadBoolean();
					bbn = reader.ReadBoolean();
					bbo = reader.ReadBoolean();
					bbp = reader.ReadBoolean();
					bbq = reader.ReadString();
					bbr = reader.ReadBoolean();
					bbs = reader.ReadBoolean();
					bbt = reader.ReadBoolean();
					bbu = reader.ReadString();
					bbv = reader.ReadBoolean();
					bbw = reader.ReadInt32();
					bbx = reader.ReadString();
					bby = reader.ReadInt32();
					bbz = reader.ReadInt32();
					bcb = reader.ReadBoolean();
					bcc = reader.ReadInt32();
					bcd = reader.ReadBoolean();
					bce = new DateTime(reader.ReadInt64());
					bcf = reader.ReadBoolean();
					bcg = reader.ReadInt32();
					bch = reader.ReadBoolean();
					bci = reader.ReadInt32();
					bcj = reader.ReadBoolean();
					bck = reader.ReadInt32();
					bcl = reader.ReadBoolean();
					bcm = reader.ReadInt32();
					bcn = reader.ReadBoolean();
					bco = reader.ReadBoolean();
					bcp = reader.ReadBoolean();
					bcq = reader.ReadBoolean();
					bcr = reader.ReadBoolean();
					bcs = reader.ReadBoolean();
					bct = reader.ReadBoolean();
					bcu = reader.ReadBoolean();
					bcv = reader.ReadBoolean();
					bcx = reader.ReadBoolean();
					bcy = reader.ReadBoolean();
					bcz = reader.ReadBoolean();
					bda = reader.ReadBoolean();
					bdb = reader.ReadBoolean();
					bdc = reader.ReadBoolean();
					bdd = reader.ReadBoolean();
					bde = reader.ReadString();
					bdf = reader.ReadString();
					bdg = reader.ReadString();
					bdh = reader.ReadString();
					bdi = reader.ReadString();
					bdj = reader.ReadString();
					bdl = reader.ReadString();
					bdm = reader.ReadString();
					bdn = reader.ReadString();
					bdo = reader.ReadString();
					bdp = reader.ReadBoolean();
					bdq = reader.ReadInt32();
					bds = reader.ReadString();
					bdt = new Hashtable();
					int entries = reader.ReadInt32();
					for (int index = 0; index < entries; index++)
					{
						string key = reader.ReadString();
						bdt[key] = reader.ReadString();
					}
					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}

			/// <summary>
			/// Reads one key part: a 2-byte little-endian length, then that many bytes; pos moves
			/// past it.
			/// </summary>
			internal static byte[] ReadField(ref int pos, byte[] buffer)
			{
				int length = buffer[pos] | buffer[pos + 1] << 8;
				pos += 2;
				byte[] field = new byte[length];
				Array.Copy(buffer, pos, field, 0, length);
				pos += length;
				return field;
			}
		}
	}
}
