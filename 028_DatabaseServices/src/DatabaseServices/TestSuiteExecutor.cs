/*
 * Runs single tSQLt tests over one dedicated connection and turns their XML output into TestSuite
 * results. Connect must be called first. RunTestSuite builds an EXEC of tSQLt.RunWithXmlResults,
 * reads the XML from the result sets and parses it, turning any failure into a suite that carries
 * the error.
 */
#region Using Directives

using System;
using System.Data;
using Devart.SytaTor;
using Devart.SytaTor.Data;
using Devart.SytaTor.TestSupport.SqlServer;
using Devart.Shell.Common;

#endregion Usings

namespace DatabaseServices
{
  internal class TestSuiteExecutor : IDisposable
  {
    private IDataConnectionSupport _provider;
    private IDbConnection _connection;
    private Exception _lastErrorDetected;
    private TestSuiteSerializer Parser = new TestSuiteSerializer();

    internal TestSuiteExecutor(IDataConnectionSupport provider)
    {
      _provider = provider;
    }

    public void Connect()
    {
      try
      {
        _connection = _provider.CreateConnection();
        _connection.Open();
      }
      catch
      {
        // A connection that failed to open is closed and dropped before the exception propagates,
        // so Dispose has nothing to release.
        if (_connection != null && _connection.State != ConnectionState.Closed)
          _connection.Close();
        _connection = null;
        throw;
      }
    }

    public TestSuite RunTestSuite(IDbObjectModel test)
    {
      // Once an error has left the connection not open, later tests fail immediately with that
      // same error.
      if (_lastErrorDetected != null)
        return new TestSuite(test, _lastErrorDetected);
      try
      {
        // For database Db, class Cls and test t'1, this builds EXEC [Db].tSQLt.RunWithXmlResults
        // N'[Cls].[t''1]'.
        string script =
          $"EXEC {QuoteName(test.Parent.Parent.Name)}.tSQLt.RunWithXmlResults N'{EscapeLiteral(QuoteName(test.Parent.Name) + "." + QuoteName(test.Name))}'";
        using (IDbCommandExtension command = _provider.CreateCommand(script))
        {
          command.Connection = _connection;
          return DetectTestResults(test, GetFirstTestResult(command));
        }
      }
      catch (Exception e)
      {
        if (_connection.State != ConnectionState.Open)
          _lastErrorDetected = e;
        return new TestSuite(test, e);
      }
    }

    private static string QuoteName(string name)
    {
      // Closing brackets are doubled and null becomes empty, so a]b gives [a]]b].
      return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
    }

    private static string EscapeLiteral(string value)
    {
      return value.Replace("'", "''");
    }

    private string GetFirstTestResult(IDbCommand command)
    {
      object result = null;
      using (IDataReader reader = command.ExecuteReader())
      {
        // Every result set is read, keeping the first column of its first row, so the last
        // non-empty set wins. The result is null when no set has rows.
        do
        {
          if (reader.Read())
            result = reader.GetValue(0);
        } while (reader.NextResult());
      }
      return result != null ? result.ToString() : null;
    }

    private TestSuite DetectTestResults(IDbObjectModel test, string results)
    {
      try
      {
        TestSuiteList list = Parser.DeserializeSuites(results);
        // XML without any suite yields an empty suite for the test.
        if (list.HasTestSuites)
          return list.GetFirstSuite();
        return new TestSuite(test);
      }
      catch (Exception e)
      {
        Tracer.WriteException(e);
        return new TestSuite(test, e);
      }
    }

    public void Dispose()
    {
      if (_connection != null)
        _connection.Dispose();
    }
  }
}
