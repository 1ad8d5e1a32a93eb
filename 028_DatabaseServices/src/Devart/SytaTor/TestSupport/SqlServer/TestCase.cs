namespace Devart.SytaTor.TestSupport.SqlServer
{
	/// <summary>
	/// The result of one test as tSQLt reports it: the test's name, its status and the message of
	/// its failure or error.
	/// </summary>
	internal class TestCase
	{
		/// <summary>
		/// Stands for a test whose suite came back without cases.
		/// </summary>
		public static readonly TestCase Empty = new TestCase(string.Empty, TestStatus.None, string.Empty);

		public TestCase(string name, TestStatus status, string message)
		{
			Name = name;
			Status = status;
			Message = message;
		}

		public string Name { get; private set; }

		public TestStatus Status { get; private set; }

		public string Message { get; private set; }

		/// <summary>
		/// The time the test took, in seconds, as tSQLt gives it; null when not given.
		/// </summary>
		public string Time { get; set; }
	}
}
