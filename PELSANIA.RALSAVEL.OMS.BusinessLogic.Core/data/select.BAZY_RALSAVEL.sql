-- Bazy programów RALSAVEL serwera (z tabel¹ WAPRODBSTATE) z programem @PRGKOD (NULL - z dowolnym); kolumna DATABASE_NAME.
SET NOCOUNT ON;
DECLARE @NAZWA nvarchar(128) = N'', @BAZA nvarchar(260), @ZAPYTANIE nvarchar(max) = N'SELECT CAST(NULL AS nvarchar(128)) AS DATABASE_NAME WHERE 1 = 0';
WHILE 1 = 1
BEGIN
    SET @NAZWA = (SELECT MIN(name) FROM sys.databases WHERE name > @NAZWA);
    IF @NAZWA IS NULL BREAK;
    SET @BAZA = N'[' + REPLACE(@NAZWA, N']', N']]') + N']';
    IF OBJECT_ID(@BAZA + N'.dbo.WAPRODBSTATE') IS NOT NULL
        SET @ZAPYTANIE = @ZAPYTANIE + N' UNION SELECT N''' + REPLACE(@NAZWA, N'''', N'''''') + N''' FROM ' + @BAZA
            + N'.dbo.WAPRODBSTATE WHERE @PRGKOD IS NULL OR PRGKOD = @PRGKOD';
END
SET @ZAPYTANIE = @ZAPYTANIE + N' ORDER BY DATABASE_NAME';
EXEC sp_executesql @ZAPYTANIE, N'@PRGKOD smallint', @PRGKOD = @PRGKOD;
