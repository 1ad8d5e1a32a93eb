-- Drops the tSQLt subset: every object of the schema tSQLt, then the schema. Test classes stay.
DECLARE @cmd NVARCHAR(MAX) = N'';
SELECT @cmd = @cmd + N'DROP '
    + CASE o.type WHEN 'P' THEN N'PROCEDURE ' WHEN 'V' THEN N'VIEW ' WHEN 'U' THEN N'TABLE ' ELSE N'FUNCTION ' END
    + N'tSQLt.' + QUOTENAME(o.name) + N';'
FROM sys.objects o
WHERE o.schema_id = SCHEMA_ID(N'tSQLt') AND o.type IN ('P', 'V', 'U', 'FN', 'IF', 'TF')
ORDER BY CASE o.type WHEN 'P' THEN 0 WHEN 'V' THEN 1 ELSE 2 END;
EXEC (@cmd);
GO
IF SCHEMA_ID(N'tSQLt') IS NOT NULL
  DROP SCHEMA tSQLt;
GO
