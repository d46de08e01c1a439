-- Obiekty konektora dla programu WF-Kaper w bazie klienta: Ÿród³a danych firmy z konfiguracj¹ importu kadr.
CREATE OR ALTER PROCEDURE dbo.BR_PobierzZrodlaDanychKaper @ID_FIRMY decimal(18, 0)
AS
    SELECT NAZWA, OPIS, ID_MK_ZRDANYCH, ID_KP_IMPORT_ZRDANYCH_I_JEGO_KONFIGURACJA, ID_FIRMY_KAPER, ID_TYPU_MK_ZRDANYCH
    FROM dbo.ZRODLA_DANYCH WHERE ID_FIRMY = @ID_FIRMY AND PRGKOD = 2 ORDER BY NAZWA;
