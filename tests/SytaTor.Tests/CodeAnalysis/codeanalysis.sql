-- One statement offending each SQL Server code analysis rule (DF001-DF216).
SELECT o.Id INTO dbo.OrdersCopy FROM dbo.Orders AS o;
SELECT o.Id FROM dbo.Orders AS o ORDER BY 1;
INSERT INTO dbo.Orders VALUES (1, N'first');
SET FORCEPLAN ON;
CREATE NONCLUSTERED INDEX IX_Orders_Date ON dbo.Orders (OrderDate);
CREATE INDEX IX_Orders_Note ON dbo.Orders (Note);
SELECT CAST(o.Id AS varchar) AS Code FROM dbo.Orders AS o;
SELECT @@IDENTITY AS LastId;
READTEXT dbo.Docs.Body @ptr 0 10;
SETUSER 'guest';
GRANT ALL ON dbo.Orders TO public;
SELECT o.Id AS 'Code' FROM dbo.Orders AS o;
SET FMTONLY ON;
EXEC ('SELECT 1');
SET CONTEXT_INFO 0x01;
SET ROWCOUNT 10;
SELECT s.Id FROM Shop.dbo.Orders AS s;
EXEC dbo.usp_Report 1;
SELECT o.Id FROM dbo.Orders AS o, dbo.Lines AS l WHERE o.Id = l.OrderId;
IF @@ROWCOUNT = 0 SELECT 0 AS Nothing;
SELECT TOP (5) o.Id FROM dbo.Orders AS o;
DECLARE @Code varchar(2) = 'ab';
DELETE FROM dbo.T;
CREATE TABLE #Work (Id int NOT NULL);
SELECT o.CustomerId FROM dbo.Orders AS o GROUP BY o.CustomerId;
CREATE TABLE dbo.Keyed (Id int NOT NULL PRIMARY KEY CLUSTERED);
SELECT COUNT(DISTINCT o.CustomerId) AS Customers FROM dbo.Orders AS o;
SELECT ISNUMERIC(N'1') AS IsNumber;
SELECT o.Id FROM dbo.Orders AS o WHERE CHARINDEX(N'x', o.Note) > 0;
SELECT o.Id FROM dbo.Orders AS o WITH (NOLOCK);
SELECT o.Id FROM dbo.Orders AS o INNER JOIN (SELECT TOP (1) l.OrderId FROM dbo.Lines AS l ORDER BY l.OrderId) AS t ON t.OrderId = o.Id;
DBCC SHOWCONTIG (N'dbo.Orders');
SELECT * FROM dbo.Orders AS o;
SELECT o.Id FROM dbo.Orders AS o WHERE o.Note = NULL;
BACKUP DATABASE Shop TO DISK = N'shop.bak' WITH PASSWORD = N'secret';
DBCC FREEPROCCACHE;
ALTER DATABASE Shop SET TORN_PAGE_DETECTION ON;
EXEC sp_addlogin N'reader', N'secret';
SELECT so.name FROM sysobjects AS so;
SELECT USER_ID(N'reader') AS ReaderId;
SELECT dbo.Orders.Id FROM dbo.Orders;
SELECT Code = o.Id FROM dbo.Orders AS o;
SET ANSI_PADDING OFF;
SELECT o.Id Code FROM dbo.Orders AS o;
CREATE TABLE dbo.Heap (Id int NOT NULL);
SELECT SCOPE_IDENTITY() AS NewId;
SELECT o.Id FROM dbo.Orders AS o WHERE o.Id != 1;
EXEC dbo.usp_Report @From = 1, 2;
SELECT CASE WHEN o.Id > 1 THEN 1 ELSE NULL END AS Big FROM dbo.Orders AS o;
SELECT o.Id + 1 FROM dbo.Orders AS o;
DECLARE @Name varchar;
CREATE TABLE dbo.Prices (Amount money NOT NULL);
CREATE TABLE dbo.Loose (Id int);
UPDATE dbo.Orders SET Note = N'';
SELECT o.Id FROM dbo.Orders AS o (FASTFIRSTROW);
DROP INDEX dbo.Orders.IX_Old;
SELECT o.CustomerId, COUNT(*) AS Orders FROM dbo.Orders AS o GROUP BY ALL o.CustomerId;
SELECT o.Id, o.Total FROM dbo.Orders AS o ORDER BY o.Id COMPUTE SUM(o.Total) BY o.Id;
SELECT TOP 5 o.Id FROM dbo.Orders AS o ORDER BY o.Id;
SELECT TOP (100) PERCENT o.Id FROM dbo.Orders AS o ORDER BY o.Id;
SELECT o.Id FROM dbo.Orders AS o (TABLOCK);
EXEC dbo.usp_Report;2
SELECT o.Id FROM dbo.Orders AS o WHERE o.Id NOT IN (SELECT l.OrderId FROM dbo.Lines AS l);
SELECT o.Id FROM dbo.Orders AS o WHERE o.Id IN (SELECT l.OrderId FROM dbo.Lines AS l);
SELECT o.Id FROM dbo.Orders AS o INNER HASH JOIN dbo.Lines AS l ON l.OrderId = o.Id;
SELECT o.Id FROM dbo.Orders AS o WITH (INDEX (IX_Orders_Date));
SELECT o.Id FROM dbo.Orders AS o WITH (FORCESEEK);
SELECT o.Id FROM dbo.Orders AS o OPTION (FORCE ORDER);
SELECT Id FROM Orders;
SELECT o.Id FROM dbo.Orders AS o WITH (XLOCK);
DECLARE OrderCursor CURSOR FOR SELECT o.Id FROM dbo.Orders AS o;
DECLARE IsoCursor INSENSITIVE CURSOR FOR SELECT o.Id FROM dbo.Orders AS o;
DECLARE @Unused int;
DECLARE @Lines TABLE (Id int NOT NULL);
GOTO Done;
Done:
GO
CREATE PROCEDURE dbo.usp_Report @From int, @To int WITH RECOMPILE
AS
SET ANSI_WARNINGS ON;
SET ANSI_NULLS ON;
SET NOCOUNT OFF;
SELECT o.Id FROM dbo.Orders AS o WHERE o.Id BETWEEN @From AND @To;
CREATE TABLE dbo.Later (Id int NOT NULL);
WAITFOR DELAY '00:00:01';
EXEC sp_executesql N'SELECT 1';
GRANT SELECT ON dbo.Orders TO public;
RETURN;
GO
CREATE PROCEDURE sp_Lookup
AS
BEGIN
	SET NOCOUNT ON;
	SELECT 1 AS One;
END;
GO
CREATE FUNCTION dbo.fn_Double (@Value int)
RETURNS int
AS
BEGIN
	RETURN @Value * 2;
END;
GO
CREATE TRIGGER dbo.trg_Orders ON dbo.Orders AFTER INSERT
AS
BEGIN
	SET NOCOUNT ON;
	PRINT 'inserted';
	SELECT i.Id FROM inserted AS i;
	RAISERROR ('changed', 10, 1) WITH NOWAIT;
END;
GO
CREATE TABLE dbo.Documents (Id int NOT NULL, Body text NULL);
GO
