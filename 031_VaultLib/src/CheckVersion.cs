/*
 * Downloads a version description XML from the product version address and turns it into the
 * latest version string plus a list of version-targeted messages. The static loader reads the
 * first latest element's version attribute. It builds one CheckVersionMessage from the attributes
 * of each message element, using GetAttr so that missing or blank attributes become null. Callers
 * then test each message against a running version with Match, which splits that version through
 * ParseVersion and treats null fields as wildcards. A failure while fetching the document or
 * reading the latest version makes the loader return null instead of throwing.
 */
using System;
using System.Collections;
using System.Xml;

namespace VaultLib
{
	public class CheckVersionMessage
	{
		public string		Major;
		public string		Minor;
		public string		Patch;
		public string		Message;
		public string		Urgency;

		public bool Match(string version)
		{
			if (Major == null)
			{
				return true;
			}

			try
			{
				string	sMajor = null;
				string	sMinor = null;
				string	sPatch = null;
				string  sBuild = null;
				CheckVersion.ParseVersion(version, ref sMajor, ref sMinor, ref sPatch, ref sBuild);
				// Parts are compared as exact strings, so 04 does not match 4.
				if (sMajor != Major)
				{
					return false;
				}
				if (Minor == null)
				{
					return true;
				}
				if (sMinor != Minor)
				{
					return false;
				}
				if (Patch == null)
				{
					return true;
				}
				if (sPatch != Patch)
				{
					return false;
				}
				return true;
			}
			catch
			{
			}
			// Reached when parsing throws, for example on a null version string, so a failed parse
			// never counts as a match.
			return false;
		}
	}


	public class CheckVersion
	{
		public string					Latest;
		public CheckVersionMessage[]	Messages;
		private CheckVersion(string latest)
		{
			Latest = latest;
		}

        public static void ParseVersion(string s, ref string major, ref string minor, ref string patch, ref string build)
        {
            // Split on a non-null string always yields at least one element, so major is always
            // set, and a null s throws here. Missing trailing parts become null: 5.1 gives major
            // 5, minor 1, and null patch and build.
            string[] parts = s.Split('.');
            if (parts.Length > 0)
            {
                major = parts[0];
            }
            else
            {
                major = null;
            }

            if (parts.Length > 1)
            {
                minor = parts[1];
            }
            else
            {
                minor = null;
            }

            if (parts.Length > 2)
            {
                patch = parts[2];
            }
            else
            {
                patch = null;
            }

            if (parts.Length > 3)
            {
                build = parts[3];
            }
            else
            {
                build = null;
            }
        }


		public static string GetAttr(XmlNode nd, string name)
		{
			try
			{
				// A missing attribute leaves a null and the dereference throws; the catch turns
				// that into null, as does an attribute that is empty after trimming.
				XmlAttribute	a = nd.Attributes[name];
				string			s = a.Value;
				s = s.Trim();
				if (s.Length == 0)
				{
					s = null;
				}
				return s;
			}
			catch
			{
			}
			return null;
		}

		public static CheckVersion GetVersionInformationFromDorlaRenWebsite()
		{
			try
			{
				string		webfile = Brander.ProductVersionURL;
				XmlTextReader	reader = new XmlTextReader(webfile);
				// Any DTD in the downloaded document is ignored instead of processed.
				reader.DtdProcessing = DtdProcessing.Ignore;
				XmlDocument	doc = new XmlDocument();
				doc.Load(reader);
				reader.Close();

				string		latest;
				// A missing latest element or version attribute throws here, and the outer catch
				// then returns null.
				latest = doc.GetElementsByTagName("latest")[0].Attributes["version"].Value;
				if (latest == null)
				{
					return null;
				}

				CheckVersion	cv = new CheckVersion(latest);

				ArrayList	messages = new ArrayList();
				// Failures while reading messages are swallowed separately. Messages read before
				// the failure are kept and the latest version is still returned.
				try
				{
					XmlNodeList messageList = doc.GetElementsByTagName("message");
					foreach (XmlNode nd in messageList)
					{
						string	major = CheckVersion.GetAttr(nd, "major");
						string	minor = CheckVersion.GetAttr(nd, "minor");
						string	patch = CheckVersion.GetAttr(nd, "patch");
						string	message = CheckVersion.GetAttr(nd, "message");
						string	urgency = CheckVersion.GetAttr(nd, "urgency");
						CheckVersionMessage	b = new CheckVersionMessage();
						b.Major = major;
						b.Minor = minor;
						b.Patch = patch;
						b.Message = message;
						b.Urgency = urgency;
						messages.Add(b);
					}
				}
				catch
				{
				}
				// Copies the untyped ArrayList into a typed array; with no message elements,
				// Messages is an empty array, not null.
				cv.Messages = new CheckVersionMessage[messages.Count];
				for (int i = 0; i < messages.Count; i++)
				{
					cv.Messages[i] = (CheckVersionMessage)messages[i];
				}
				return cv;
			}
			catch
			{
			}
			return null;
		}
	}
}
