using System;
using System.Collections.Generic;
using System.IO;

namespace VaultLib
{
	/// <summary>
	/// A small log by class name: lines of an enabled class go to the log's writer.
	/// </summary>
	public class SimpleLogger
	{
		private static readonly SimpleLogger _log = new SimpleLogger();

		private readonly Dictionary<string, bool> _enabledClasses = new Dictionary<string, bool>(StringComparer.OrdinalIgnoreCase);
		private TextWriter _writer;
		private readonly object _lock = new object();

		/// <summary>
		/// The process-wide log.
		/// </summary>
		public static SimpleLogger Log
		{
			get { return _log; }
		}

		/// <summary>
		/// Where lines go; null writes nothing.
		/// </summary>
		public TextWriter Writer
		{
			get { return _writer; }
			set { _writer = value; }
		}

		public void EnableClass(string className, bool enabled)
		{
			lock (_lock)
			{
				_enabledClasses[className] = enabled;
			}
		}

		public bool IsClassEnabled(string className)
		{
			lock (_lock)
			{
				bool enabled;
				return (_writer != null) && _enabledClasses.TryGetValue(className, out enabled) && enabled;
			}
		}

		public void WriteLine(string className, string format, params object[] args)
		{
			lock (_lock)
			{
				if ((_writer == null) || !IsClassEnabled(className))
				{
					return;
				}
				string text = (args == null || args.Length == 0) ? format : string.Format(format, args);
				_writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, className, text);
			}
		}

		/// <summary>
		/// Writes an exception whatever classes are enabled.
		/// </summary>
		public void WriteLine_Urgent(Exception e)
		{
			lock (_lock)
			{
				if (_writer != null && e != null)
				{
					_writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} [urgent] {1}", DateTime.Now, e);
				}
			}
		}
	}
}
