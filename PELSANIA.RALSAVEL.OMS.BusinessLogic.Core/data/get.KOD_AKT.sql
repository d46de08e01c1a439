-- Kod aktywacyjny programu @PRGKOD z WAPRODBSTATE bazy @NAZWA_BAZY (uruchamiany na master; nazwa bazy jako identyfikator).
DECLARE @ZAPYTANIE nvarchar(400) = N'SELECT @KOD = KOD_AKT FROM ' + N'[' + REPLACE(@NAZWA_BAZY, N']', N']]') + N']' + N'.dbo.WAPRODBSTATE WHERE PRGKOD = @PRGKOD';
EXEC sp_executesql @ZAPYTANIE, N'@PRGKOD smallint, @KOD varchar(60) OUTPUT', @PRGKOD = @PRGKOD, @KOD = @KOD_AKT OUTPUT;
