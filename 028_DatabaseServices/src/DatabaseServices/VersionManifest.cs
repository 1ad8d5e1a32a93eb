/*
 * Parses an XML manifest holding a framework version and a list of version intervals, and answers
 * whether a version lies in any interval. Each entry is either one version, matched exactly, or
 * "from,to", where brackets mark inclusive ends and parentheses exclusive ones.
 */
using Microsoft.Win32.SafeHandles;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DatabaseServices
{
	class VersionManifest
	{
		public Version FrameworkVersion { get; private set; }

		public void Load(Stream stream)
		{
			var data = XDocument.Load(stream);

			// Both the FrameworkVersion and Versions elements are required; a missing one gives
			// null, and the following access throws NullReferenceException.
			FrameworkVersion = Version.Parse(data.Root.Element("FrameworkVersion").Value);
			foreach (var element in data.Root.Element("Versions").Elements())
			{
				var versions = element.Value.Trim().Split(new []{','}, StringSplitOptions.RemoveEmptyEntries);
				// Entries that split into no parts, or into more than two, are skipped silently.
				if (versions.Length == 1)
				{
					AddRange(versions[0], versions[0]);
				}
				else if (versions.Length == 2)
				{
					AddRange(versions[0], versions[1]);
				}
			}
		}

		public bool ContainsVersion(Version version)
		{
			// Example with range "(1.0,2.0]": 2.0 gives startComparison -1 and endComparison 0, so
			// the inclusive end returns true. 1.0 hits the exclusive start and returns false, and
			// 1.5 lies strictly between the ends and returns true.
			return (_range.Exists(delegate(VersionManifest.VersionRange range)
			{
				int startComparison = range.GetStartVersion().CompareTo(version);
				if (startComparison == 0)
				{
					return range.IsStartInclusive();
				}
				int endComparison = range.GetEndVersion().CompareTo(version);
				if (endComparison == 0)
				{
					return range.IsEndInclusive();
				}
				return (startComparison >= 0 ? false : endComparison > 0);
			}));
		}

		private void AddRange(string from, string to)
		{
			bool fromInclusive = false;
			bool toInclusive = false;
			// For a single value the brackets are stripped and both ends are inclusive, so "[1.2]"
			// and "1.2" both mean exactly 1.2.
			if (from == to)
			{
				fromInclusive = toInclusive = true;
				string str = from.Trim('[', '(', ')', ']');
				from = to = str;
			}
			else
			{
				// Only the first character of from and the last character of to are examined;
				// "[1.0,2.0)" gives 1.0 inclusive and 2.0 exclusive.
				fromInclusive = from[0] == '[';
				toInclusive = to[to.Length - 1] == ']';
				from = from.TrimStart(new char[] { '[', '(' });
				to = to.TrimEnd(new char[] { ')', ']' });
			}
			Version fromVersion = new Version(from);
			Version toVersion = new Version(to);
			this._range.Add(new VersionManifest.VersionRange(fromInclusive, fromVersion, toInclusive, toVersion));
		}

		/// <summary>
		/// Ranges accumulate, so a second Load keeps the ranges from the first.
		/// </summary>
		private List<VersionRange> _range = new List<VersionRange>();

		private class VersionRange
		{
			public VersionRange(bool fromInclusive, Version from, bool toInclusive, Version to)
			{
				SetStartInclusive(fromInclusive);
				SetStartVersion(from);
				SetEndInclusive(toInclusive);
				SetEndVersion(to);
			}

			public bool IsStartInclusive()
			{
				return startInclusive;
			}

			private void SetStartInclusive(bool value)
			{
				startInclusive = value;
			}

			public Version GetStartVersion()
			{
				return startVersion;
			}

			private void SetStartVersion(Version value)
			{
				startVersion = value;
			}

			public bool IsEndInclusive()
			{
				return endInclusive;
			}

			private void SetEndInclusive(bool value)
			{
				endInclusive = value;
			}

			public Version GetEndVersion()
			{
				return endVersion;
			}

			private void SetEndVersion(Version value)
			{
				endVersion = value;
			}

			private bool startInclusive;

			private Version startVersion;

			private bool endInclusive;

			private Version endVersion;
		}
	}
}
