-- Lets the server run CLR code (tSQLt's assembly needs it).
EXEC sp_configure 'clr enabled', 1;
GO
RECONFIGURE;
GO
