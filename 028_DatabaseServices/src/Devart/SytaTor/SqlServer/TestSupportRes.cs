/*
 * Gives typed, read-only access to the strings of one embedded resource table. Each property
 * passes its own name as the key to a single shared ResourceManager, together with the optional
 * Culture override. The manager is built on first use and then reused, so nothing is loaded until
 * some property is read. The keys fall into three groups by prefix, and the text returned is
 * whatever the resource file holds for the chosen culture.
 */
using System.Globalization;
using System.Resources;

namespace Devart.SytaTor.SqlServer
{
	/// <summary>
	/// The texts of the unit test support's windows and wizard pages (TestSupportRes.resx).
	/// </summary>
	internal static class TestSupportRes
	{
		/// <summary>
		/// Cached manager. It stays null until the ResourceManager getter first runs, and after
		/// that it holds the one instance that all lookups share.
		/// </summary>
		private static ResourceManager resourceManager;

		internal static ResourceManager ResourceManager
		{
			get
			{
				// The manager is built on the first read, so the class loads nothing until a text
				// is needed. If two threads make that first read at once, each may build a
				// manager. The later assignment wins, and both managers look up the same base
				// name.
				if (resourceManager == null)
				{
					// The base name must equal the namespace-qualified .resx name as it is
					// embedded in this assembly. If it does not, every GetString call throws
					// MissingManifestResourceException instead of returning null.
					resourceManager = new ResourceManager("Devart.SytaTor.SqlServer.TestSupportRes", typeof(TestSupportRes).Assembly);
				}
				return resourceManager;
			}
		}

		/// <summary>
		/// Null by default, which makes GetString use the current thread's UI culture. Setting it
		/// changes every later lookup in this class, but not in TestSupportSR, which keeps its own
		/// Culture.
		/// </summary>
		internal static CultureInfo Culture { get; set; }

		/// <summary>
		/// Each getter reads the resource again on every access rather than caching the string, so
		/// a change to Culture takes effect at the next read. A key that is absent from the chosen
		/// culture falls back through the parent cultures to the neutral resources. If the key is
		/// absent there too, GetString returns null.
		/// </summary>
		internal static string AddTestPage_errorBox_Text
		{
			get { return ResourceManager.GetString("AddTestPage_errorBox_Text", Culture); }
		}

		internal static string AddTestPage_lbClassName_Text
		{
			get { return ResourceManager.GetString("AddTestPage_lbClassName_Text", Culture); }
		}

		internal static string AddTestPage_lbTestInformation_Text
		{
			get { return ResourceManager.GetString("AddTestPage_lbTestInformation_Text", Culture); }
		}

		internal static string AddTestPage_lbTestLocation_Text
		{
			get { return ResourceManager.GetString("AddTestPage_lbTestLocation_Text", Culture); }
		}

		internal static string AddTestPage_lbTestName_Text
		{
			get { return ResourceManager.GetString("AddTestPage_lbTestName_Text", Culture); }
		}

		internal static string InstallSampleDatabaseTargetPage_lbDatabase_Text
		{
			get { return ResourceManager.GetString("InstallSampleDatabaseTargetPage_lbDatabase_Text", Culture); }
		}

		/// <summary>
		/// The quoted key is what ties each getter to its resource entry. Renaming a property
		/// leaves the lookup unchanged, but editing the quoted key without editing the .resx makes
		/// that getter return null.
		/// </summary>
		internal static string TestManagerView_btAddTest_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btAddTest_Caption", Culture); }
		}

		internal static string TestManagerView_btDeleteTestClass_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btDeleteTestClass_Caption", Culture); }
		}

		internal static string TestManagerView_btDeleteTest_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btDeleteTest_Caption", Culture); }
		}

		internal static string TestManagerView_btOpenTest_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btOpenTest_Caption", Culture); }
		}

		internal static string TestManagerView_btRefresh_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btRefresh_Caption", Culture); }
		}

		internal static string TestManagerView_btRenameClass_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btRenameClass_Caption", Culture); }
		}

		internal static string TestManagerView_btRunCheckedTests_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btRunCheckedTests_Caption", Culture); }
		}

		internal static string TestManagerView_btRunClass_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btRunClass_Caption", Culture); }
		}

		internal static string TestManagerView_btRunDatabase_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btRunDatabase_Caption", Culture); }
		}

		internal static string TestManagerView_btRunSelected_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btRunSelected_Caption", Culture); }
		}

		internal static string TestManagerView_btSelectAll_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btSelectAll_Caption", Culture); }
		}

		internal static string TestManagerView_btUninstallFramework_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_btUninstallFramework_Caption", Culture); }
		}

		internal static string TestManagerView_classNameColumn_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_classNameColumn_Caption", Culture); }
		}

		internal static string TestManagerView_nameColumn_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_nameColumn_Caption", Culture); }
		}

		internal static string TestManagerView_riCheckEdit_Caption
		{
			get { return ResourceManager.GetString("TestManagerView_riCheckEdit_Caption", Culture); }
		}

		internal static string TestManagerView_toolBar_Text
		{
			get { return ResourceManager.GetString("TestManagerView_toolBar_Text", Culture); }
		}

		/// <summary>
		/// These TestResultsView entries are looked up exactly like the others. The btRunAllTests
		/// and btRunCheckedTests prefixes each carry several suffixes (Caption, Hint, Description),
		/// and every suffix is a separate resource entry.
		/// </summary>
		internal static string TestResultsView_btOpenTest_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_btOpenTest_Caption", Culture); }
		}

		internal static string TestResultsView_btRunAllTests_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_btRunAllTests_Caption", Culture); }
		}

		internal static string TestResultsView_btRunAllTests_Hint
		{
			get { return ResourceManager.GetString("TestResultsView_btRunAllTests_Hint", Culture); }
		}

		internal static string TestResultsView_btRunCheckedTests_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_btRunCheckedTests_Caption", Culture); }
		}

		internal static string TestResultsView_btRunCheckedTests_Description
		{
			get { return ResourceManager.GetString("TestResultsView_btRunCheckedTests_Description", Culture); }
		}

		internal static string TestResultsView_btRunCheckedTests_Hint
		{
			get { return ResourceManager.GetString("TestResultsView_btRunCheckedTests_Hint", Culture); }
		}

		internal static string TestResultsView_btRunSelected_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_btRunSelected_Caption", Culture); }
		}

		internal static string TestResultsView_btStopTests_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_btStopTests_Caption", Culture); }
		}

		internal static string TestResultsView_btStopTests_Hint
		{
			get { return ResourceManager.GetString("TestResultsView_btStopTests_Hint", Culture); }
		}

		internal static string TestResultsView_classColumn_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_classColumn_Caption", Culture); }
		}

		internal static string TestResultsView_errorColumn_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_errorColumn_Caption", Culture); }
		}

		internal static string TestResultsView_nameColumn_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_nameColumn_Caption", Culture); }
		}

		internal static string TestResultsView_riCheckEdit_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_riCheckEdit_Caption", Culture); }
		}

		internal static string TestResultsView_statusColumn_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_statusColumn_Caption", Culture); }
		}

		internal static string TestResultsView_timeColumn_Caption
		{
			get { return ResourceManager.GetString("TestResultsView_timeColumn_Caption", Culture); }
		}

		internal static string TestResultsView_toolBar_Text
		{
			get { return ResourceManager.GetString("TestResultsView_toolBar_Text", Culture); }
		}

		/// <summary>
		/// Last entry of the table. Nothing here enumerates the resources, so a new text needs both
		/// a key in the .resx and a getter like this one.
		/// </summary>
		internal static string TestResultsView_toolTipTitleItem1_Text
		{
			get { return ResourceManager.GetString("TestResultsView_toolTipTitleItem1_Text", Culture); }
		}
	}
}
