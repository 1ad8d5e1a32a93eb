/*
 * Declares the contracts the test-support command line works through. ITestSupportService offers
 * each database operation in a Task-returning form and a blocking form, each taking an
 * IDataConnectionSupport and usually a database name. ITestRunner takes lists of IDbObjectModel
 * tests to run. Instead of exposing events, both interfaces have paired Add/Remove methods for
 * handlers. In the command provider below, GetFramework is checked before tests are listed, and a
 * TestCompleted handler is attached before RunTests is called.
 */
using System;
using Devart.SytaTor;
using Devart.SytaTor.Repository;
using Devart.SytaTor.TestSupport.SqlServer;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Devart.Shell;

namespace DatabaseServices
{
	/// <summary>
	/// The fixed Guid gives this interface a stable identity, as GuidAttribute does for COM
	/// interop. The command provider obtains its instance through
	/// ServiceManager.GetService&lt;ITestSupportService&gt;().
	/// </summary>
	[Guid("539D7027-F605-4F8E-BC8E-05B5B0EC4991")]
	internal interface ITestSupportService
	{
		Task<IList<IDbObjectModel>> GetObjectsAsync(IDataConnectionSupport support, bool reload);

		IList<IDbObjectModel> GetObjects(IDataConnectionSupport support, bool reload);

		/// <summary>
		/// The command provider takes a null result to mean that the test framework is not
		/// installed in the given database.
		/// </summary>
		Task<FrameworkInfo> GetFrameworkAsync(IDataConnectionSupport support, string database);

		FrameworkInfo GetFramework(IDataConnectionSupport support, string database);

		/// <summary>
		/// The command provider compares the Name of each returned model with the class names the
		/// user supplied, so this list is read as the test classes.
		/// </summary>
		Task<IList<IDbObjectModel>> GetTestsAsync(IDataConnectionSupport support, string database);

		IList<IDbObjectModel> GetTests(IDataConnectionSupport support, string database);

		/// <summary>
		/// The command provider passes the class name as the user typed it, after a
		/// case-insensitive match against GetTests, so the lookup must accept that spelling.
		/// </summary>
		Task<IList<IDbObjectModel>> GetTestObjectsAsync(IDataConnectionSupport support, string database, string testClass);

		IList<IDbObjectModel> GetTestObjects(IDataConnectionSupport support, string database, string testClass);

		Task<IList<IDbObjectModel>> GetTestObjectsAsync(IDataConnectionSupport support, string database);

		/// <summary>
		/// Tests of every class; the provider prints each model's Parent.Name as the class of the
		/// test.
		/// </summary>
		IList<IDbObjectModel> GetTestObjects(IDataConnectionSupport support, string database);

		/// <summary>
		/// The provider subscribes to progress on progressTarget and turns IsError, ErrorText and
		/// Exception of the result into an exit code.
		/// </summary>
		Task<RepositoryResult> InstallFrameworkAsync(IDataConnectionSupport support, string database, IProgress progressTarget);

		RepositoryResult InstallFramework(IDataConnectionSupport support, string database, IProgress progressTarget);

		Task<RepositoryResult> InstallSampleDatabaseAsync(IDataConnectionSupport support, string database, IProgress progressTarget);

		RepositoryResult InstallSampleDatabase(IDataConnectionSupport support, string database, IProgress progressTarget);

		Task<RepositoryResult> UninstallFrameworkAsync(IDataConnectionSupport support, string database, IProgress progressTarget);

		RepositoryResult UninstallFramework(IDataConnectionSupport support, string database, IProgress progressTarget);

		Task<RepositoryResult> CreateTestClassAsync(IDataConnectionSupport support, string database, string testClass, IProgress progressTarget);

		RepositoryResult CreateTestClass(IDataConnectionSupport support, string database, string testClass, IProgress progressTarget);

		Task<RepositoryResult<IDbObjectModel>> AddTestAsync(IDataConnectionSupport support, string database, string testClass, string testName, IProgress progressTarget);

		RepositoryResult<IDbObjectModel> AddTest(IDataConnectionSupport support, string database, string testClass, string testName, IProgress progressTarget);

		Task<bool> CanRunTestAsync(IDbObjectModel model);

		bool CanRunTest(IDbObjectModel model);

		/// <summary>
		/// Handlers are removed by delegate, so Remove must receive the same delegate that was
		/// added.
		/// </summary>
		void AddUpdateCompletedHandler(Action<IUpdateResult> handler);

		void RemoveUpdateCompletedHandler(Action<IUpdateResult> handler);

		void AddConnectionChangedHandler(Action<IDataConnectionSupport> handler);

		void RemoveConnectionChangedHandler(Action<IDataConnectionSupport> handler);
	}

	internal interface IStringFactory
	{
		void SetFactory(Func<string> factory);

		Func<string> GetFactory();
	}

	/// <summary>
	/// Executes the particular T-SQL tests.
	/// </summary>
	[Guid("589B16B7-6A17-4547-B66F-6F2CEA96827D")]
	internal interface ITestRunner
	{
		/// <summary>
		/// Gets a value indicating whether tests are running.
		/// </summary>
		/// <value>
		/// <para><see langword="true"/> if tests are running at the moment; otherwise, <see langword="false"/>.</para>
		/// </value>
		bool IsRunning { get; }

		void ScheduleTests(IEnumerable<IDbObjectModel> testList);

		/// <summary>
		/// Executes the specified tests.
		/// </summary>
		/// <param name="testList">The list of tests that are intended to be executed.</param>
		void RunTests(IEnumerable<IDbObjectModel> testList);

		/// <summary>
		/// Stops the asynchronous running tests.
		/// </summary>
		void CancelRun();

		void AddTestRunHandler(EventHandler<TestModelsEventArgs> handler);

		void RemoveTestRunHandler(EventHandler<TestModelsEventArgs> handler);

		void AddTestCaseHandler(EventHandler<TestModelEventArgs> handler);

		void RemoveTestCaseHandler(EventHandler<TestModelEventArgs> handler);

		/// <summary>
		/// The command provider attaches its TestChanged handler here before RunTests and reads the
		/// collected report only after RunTests has returned.
		/// </summary>
		void AddTestCompletedHandler(EventHandler<TestResultEventArgs> handler);

		void RemoveTestCompletedHandler(EventHandler<TestResultEventArgs> handler);

		void AddRunStateHandler(EventHandler<TestModelsEventArgs> handler);

		void RemoveRunStateHandler(EventHandler<TestModelsEventArgs> handler);
	}
}
