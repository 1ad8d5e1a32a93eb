using System;
using System.Collections.Generic;
using System.Drawing;
using Devart.Shell;
using Features;
using Xunit;

namespace SytaTor.Tests.Product
{
	/// <summary>
	/// The product edition's site code picks the feature set (FeatureRegistry.Configure).
	/// </summary>
	public class ProductFeaturesTests
	{
		private static HashSet<string> Configure(IProductInfo productInfo)
		{
			RecordingFeatures features = new RecordingFeatures();
			FeatureRegistry.Configure(productInfo, features);
			return features.Names;
		}

		[Fact]
		public void ProductBuildIsEnterpriseAndGetsTheEnterpriseSet()
		{
			// The product's own info, as the GUI launcher creates it: the edition comes from the
			// product assembly's ProductInfoAttribute.
			HashSet<string> features = Configure(new ProductInfoService());

			Assert.Equal(46, features.Count);
			Assert.Contains("Documenter", features);
			Assert.Contains("UnitTests", features);
			Assert.Contains("VersionControl", features);
			Assert.Contains("Analytics", features);
		}

		[Fact]
		public void ProfessionalLacksTheEnterpriseOnlyFeatures()
		{
			HashSet<string> features = Configure(new EditionInfo("Pro"));

			Assert.Equal(37, features.Count);
			Assert.Contains("SchemaComparer", features);
			Assert.Contains("Analytics", features);
			foreach (string enterpriseOnly in new[] { "ComparerScriptsFolder", "VersionedFolder", "Documenter", "DocumenterCmd", "FindInvalidObjects", "FindInvalidObjectsCommandLine", "VersionControl", "DevopsSupport", "UnitTests" })
			{
				Assert.DoesNotContain(enterpriseOnly, features);
			}
		}

		[Fact]
		public void ExpressGetsNoFeaturesNotEvenAnalytics()
		{
			Assert.Empty(Configure(new EditionInfo("Exp")));
		}

		[Fact]
		public void RuGetsTheEnterpriseSetButAnalytics()
		{
			HashSet<string> enterprise = Configure(new EditionInfo("Ent"));
			enterprise.Remove("Analytics");
			Assert.Equal(enterprise, Configure(new EditionInfo("Ru")));
		}

		[Fact]
		public void UnknownEditionGetsOnlyAnalytics()
		{
			Assert.Equal(new[] { "Analytics" }, Configure(new EditionInfo("Xyz")));
		}

		private sealed class RecordingFeatures : IFeaturesContainer
		{
			public readonly HashSet<string> Names = new HashSet<string>();

			public void AddFeature(string name)
			{
				Names.Add(name);
			}

			public bool IsAvailable(string name)
			{
				return Names.Contains(name);
			}
		}

		/// <summary>
		/// A product of the given edition site code.
		/// </summary>
		private sealed class EditionInfo : IProductInfo
		{
			private readonly string site;

			public EditionInfo(string site)
			{
				this.site = site;
			}

			public BuildType BuildType
			{
				get { return BuildType.Professional; }
			}

			public Icon Icon
			{
				get { return null; }
			}

			public Version Version
			{
				get { return new Version(1, 0); }
			}

			public string GetString(ProductInfoString type)
			{
				return type == ProductInfoString.ProductEditionSite ? site : string.Empty;
			}

			public Image GetImage(ProductImage imageType)
			{
				return null;
			}
		}
	}
}
