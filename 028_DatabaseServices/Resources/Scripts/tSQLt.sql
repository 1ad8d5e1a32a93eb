-- A plain T-SQL subset of the tSQLt unit test framework: what SytaTor Studio calls.
--   tSQLt.Info()              Version and ClrVersion of this subset
--   tSQLt.TestClasses         the schemas marked as test classes
--   tSQLt.Tests               the procedures of the test classes whose names start with "test"
--   tSQLt.NewTestClass        makes (or makes anew) a test class
--   tSQLt.DropClass           drops a test class with its objects
--   tSQLt.RenameClass         renames a test class
--   tSQLt.Fail                fails the running test
--   tSQLt.RunWithXmlResults   runs tests and returns their results as JUnit-like XML
-- Each test runs in a transaction that is rolled back; the class's SetUp procedure runs first.
IF SCHEMA_ID(N'tSQLt') IS NULL
  EXEC (N'CREATE SCHEMA tSQLt;');
GO
-- An installed tSQLt is replaced: its objects are dropped first.
DECLARE @cmd NVARCHAR(MAX) = N'';
SELECT @cmd = @cmd + N'DROP '
    + CASE o.type WHEN 'P' THEN N'PROCEDURE ' WHEN 'V' THEN N'VIEW ' WHEN 'U' THEN N'TABLE ' ELSE N'FUNCTION ' END
    + N'tSQLt.' + QUOTENAME(o.name) + N';'
FROM sys.objects o
WHERE o.schema_id = SCHEMA_ID(N'tSQLt') AND o.type IN ('P', 'V', 'U', 'FN', 'IF', 'TF')
ORDER BY CASE o.type WHEN 'P' THEN 0 WHEN 'V' THEN 1 ELSE 2 END;
EXEC (@cmd);
GO
CREATE FUNCTION tSQLt.Info()
RETURNS TABLE
AS
RETURN SELECT CAST(N'1.0.0.1' AS NVARCHAR(32)) AS Version, CAST(N'1.0.0.1' AS NVARCHAR(32)) AS ClrVersion;
GO
CREATE VIEW tSQLt.TestClasses
AS
SELECT s.name AS Name, s.schema_id AS SchemaId
FROM sys.extended_properties ep
JOIN sys.schemas s ON s.schema_id = ep.major_id
WHERE ep.class_desc = N'SCHEMA' AND ep.name = N'tSQLt.TestClass';
GO
CREATE VIEW tSQLt.Tests
AS
SELECT tc.SchemaId, tc.Name AS TestClassName, p.object_id AS ObjectId, p.name AS Name
FROM tSQLt.TestClasses tc
JOIN sys.procedures p ON p.schema_id = tc.SchemaId
WHERE LOWER(p.name) LIKE N'test%';
GO
CREATE PROCEDURE tSQLt.DropClass
  @ClassName NVARCHAR(MAX)
AS
BEGIN
  SET NOCOUNT ON;
  DECLARE @SchemaId INT = SCHEMA_ID(@ClassName);
  IF @SchemaId IS NULL
    RETURN;
  DECLARE @cmd NVARCHAR(MAX) = N'';
  SELECT @cmd = @cmd + N'DROP '
      + CASE o.type WHEN 'P' THEN N'PROCEDURE ' WHEN 'V' THEN N'VIEW ' WHEN 'U' THEN N'TABLE ' ELSE N'FUNCTION ' END
      + QUOTENAME(SCHEMA_NAME(o.schema_id)) + N'.' + QUOTENAME(o.name) + N';'
  FROM sys.objects o
  WHERE o.schema_id = @SchemaId AND o.type IN ('P', 'V', 'U', 'FN', 'IF', 'TF');
  SET @cmd = @cmd + N'DROP SCHEMA ' + QUOTENAME(SCHEMA_NAME(@SchemaId)) + N';';
  EXEC (@cmd);
END;
GO
CREATE PROCEDURE tSQLt.NewTestClass
  @ClassName NVARCHAR(MAX)
AS
BEGIN
  SET NOCOUNT ON;
  EXEC tSQLt.DropClass @ClassName = @ClassName;
  DECLARE @cmd NVARCHAR(MAX) = N'CREATE SCHEMA ' + QUOTENAME(@ClassName) + N';';
  EXEC (@cmd);
  EXEC sp_addextendedproperty @name = N'tSQLt.TestClass', @value = 1, @level0type = N'SCHEMA', @level0name = @ClassName;
END;
GO
CREATE PROCEDURE tSQLt.RenameClass
  @SchemaName NVARCHAR(MAX),
  @NewSchemaName NVARCHAR(MAX)
AS
BEGIN
  SET NOCOUNT ON;
  -- The names may come quoted ([name]), as the Test Manager sends them.
  SELECT @SchemaName = PARSENAME(@SchemaName, 1), @NewSchemaName = PARSENAME(@NewSchemaName, 1);
  DECLARE @SchemaId INT = SCHEMA_ID(@SchemaName);
  IF @SchemaId IS NULL
  BEGIN
    RAISERROR(N'The test class %s does not exist.', 16, 1, @SchemaName);
    RETURN;
  END;
  EXEC tSQLt.NewTestClass @ClassName = @NewSchemaName;
  DECLARE @cmd NVARCHAR(MAX) = N'';
  SELECT @cmd = @cmd + N'ALTER SCHEMA ' + QUOTENAME(@NewSchemaName) + N' TRANSFER ' + QUOTENAME(SCHEMA_NAME(o.schema_id)) + N'.' + QUOTENAME(o.name) + N';'
  FROM sys.objects o
  WHERE o.schema_id = @SchemaId AND o.parent_object_id = 0;
  EXEC (@cmd);
  EXEC tSQLt.DropClass @ClassName = @SchemaName;
END;
GO
CREATE PROCEDURE tSQLt.Fail
  @Message0 NVARCHAR(MAX) = N''
AS
BEGIN
  DECLARE @Message NVARCHAR(2000) = LEFT(N'tSQLt.Failure: ' + ISNULL(@Message0, N''), 2000);
  RAISERROR(@Message, 16, 10);
END;
GO
CREATE PROCEDURE tSQLt.RunWithXmlResults
  @TestName NVARCHAR(MAX) = NULL
AS
BEGIN
  SET NOCOUNT ON;
  DECLARE @Results TABLE (Class SYSNAME, TestCase SYSNAME, Result NVARCHAR(10), Msg NVARCHAR(MAX), Duration DECIMAL(10, 3));
  DECLARE @Class SYSNAME, @Test SYSNAME, @cmd NVARCHAR(MAX), @Msg NVARCHAR(MAX), @Result NVARCHAR(10), @Start DATETIME2;

  DECLARE tests CURSOR LOCAL FAST_FORWARD FOR
    SELECT t.TestClassName, t.Name
    FROM tSQLt.Tests t
    WHERE @TestName IS NULL
       OR QUOTENAME(t.TestClassName) + N'.' + QUOTENAME(t.Name) = @TestName
       OR QUOTENAME(t.TestClassName) = @TestName
       OR t.TestClassName = @TestName
    ORDER BY t.TestClassName, t.Name;
  OPEN tests;
  FETCH NEXT FROM tests INTO @Class, @Test;
  WHILE @@FETCH_STATUS = 0
  BEGIN
    SET @Result = N'Success';
    SET @Msg = NULL;
    SET @Start = SYSDATETIME();
    SET @cmd = N'';
    IF OBJECT_ID(QUOTENAME(@Class) + N'.[SetUp]', 'P') IS NOT NULL
      SET @cmd = N'EXEC ' + QUOTENAME(@Class) + N'.[SetUp];';
    SET @cmd = @cmd + N'EXEC ' + QUOTENAME(@Class) + N'.' + QUOTENAME(@Test) + N';';
    BEGIN TRY
      BEGIN TRANSACTION;
      EXEC (@cmd);
      IF @@TRANCOUNT > 0
        ROLLBACK TRANSACTION;
    END TRY
    BEGIN CATCH
      SET @Msg = ERROR_MESSAGE();
      IF @Msg LIKE N'tSQLt.Failure: %'
      BEGIN
        SET @Result = N'Failure';
        SET @Msg = SUBSTRING(@Msg, LEN(N'tSQLt.Failure: ') + 2, LEN(@Msg));
      END
      ELSE
        SET @Result = N'Error';
      IF @@TRANCOUNT > 0
        ROLLBACK TRANSACTION;
    END CATCH;
    INSERT @Results (Class, TestCase, Result, Msg, Duration)
    VALUES (@Class, @Test, @Result, @Msg, DATEDIFF(MILLISECOND, @Start, SYSDATETIME()) / 1000.0);
    FETCH NEXT FROM tests INTO @Class, @Test;
  END;
  CLOSE tests;
  DEALLOCATE tests;

  SELECT CAST((
    SELECT c.Class AS [@name],
           (SELECT COUNT(*) FROM @Results r WHERE r.Class = c.Class) AS [@tests],
           (SELECT COUNT(*) FROM @Results r WHERE r.Class = c.Class AND r.Result = N'Failure') AS [@failures],
           (SELECT COUNT(*) FROM @Results r WHERE r.Class = c.Class AND r.Result = N'Error') AS [@errors],
           (SELECT r.Class AS [@classname], r.TestCase AS [@name], r.Duration AS [@time],
                   (SELECT r.Msg AS [@message] WHERE r.Result = N'Failure' FOR XML PATH('failure'), TYPE),
                   (SELECT r.Msg AS [@message] WHERE r.Result = N'Error' FOR XML PATH('error'), TYPE)
            FROM @Results r
            WHERE r.Class = c.Class
            ORDER BY r.TestCase
            FOR XML PATH('testcase'), TYPE)
    FROM (SELECT DISTINCT Class FROM @Results) c
    ORDER BY c.Class
    FOR XML PATH('testsuite'), ROOT('testsuites'), TYPE) AS NVARCHAR(MAX)) AS XmlResults;
END;
GO
