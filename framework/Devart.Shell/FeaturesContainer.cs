/*
 * Set of feature names, compared without regard to case. Null or empty names are never stored and
 * are always reported as unavailable; adding a name twice has no effect.
 */
using System;
using System.Collections.Generic;

namespace Devart.Shell
{
	internal sealed class FeaturesContainer : IFeaturesContainer
	{
		private readonly HashSet<string> features = new HashSet<string>(StringComparer.OrdinalIgnoreCase);

		public void AddFeature(string name)
		{
			if (!string.IsNullOrEmpty(name))
			{
				features.Add(name);
			}
		}

		public bool IsAvailable(string name)
		{
			return !string.IsNullOrEmpty(name) && features.Contains(name);
		}
	}
}
