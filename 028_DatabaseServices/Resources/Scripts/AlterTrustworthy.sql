-- From SQL Server 2017 on, CLR code runs only in a trustworthy database (or a signed assembly).
DECLARE @cmd NVARCHAR(MAX) = N'ALTER DATABASE ' + QUOTENAME(DB_NAME()) + N' SET TRUSTWORTHY ON;';
EXEC (@cmd);
GO
