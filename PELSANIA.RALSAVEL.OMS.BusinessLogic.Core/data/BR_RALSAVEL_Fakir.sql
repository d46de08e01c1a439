-- Obiekty konektora dla programu WF-FaKir w bazie klienta: Ÿród³a danych firmy.
CREATE OR ALTER PROCEDURE dbo.BR_PobierzZrodlaDanychFakir @ID_FIRMY decimal(18, 0)
AS
    SELECT NAZWA, OPIS, ID_MK_ZRDANYCH FROM dbo.ZRODLA_DANYCH WHERE ID_FIRMY = @ID_FIRMY AND PRGKOD = 1 ORDER BY NAZWA;
