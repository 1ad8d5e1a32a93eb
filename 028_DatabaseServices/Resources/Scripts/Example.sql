-- The sample database: a function under test and the test class SampleTests with a test that
-- passes and one that fails. Install the tSQLt framework into the database to run them.
CREATE FUNCTION dbo.AddNumbers (@a INT, @b INT)
RETURNS INT
AS
BEGIN
  RETURN @a + @b;
END;
GO
CREATE SCHEMA SampleTests;
GO
EXEC sp_addextendedproperty @name = N'tSQLt.TestClass', @value = 1, @level0type = N'SCHEMA', @level0name = N'SampleTests';
GO
CREATE PROCEDURE SampleTests.[test AddNumbers adds two numbers]
AS
BEGIN
  IF dbo.AddNumbers(2, 3) <> 5
    EXEC tSQLt.Fail N'AddNumbers(2, 3) is not 5.';
END;
GO
CREATE PROCEDURE SampleTests.[test AddNumbers subtracts]
AS
BEGIN
  -- Fails on purpose: AddNumbers adds.
  IF dbo.AddNumbers(5, 3) <> 2
    EXEC tSQLt.Fail N'AddNumbers(5, 3) is not 2.';
END;
GO
