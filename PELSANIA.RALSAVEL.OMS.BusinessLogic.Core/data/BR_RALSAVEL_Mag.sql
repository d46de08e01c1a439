-- Obiekty konektora dla programu WF-Mag w bazie klienta: Mag nie ma w³asnych (jego procedury s¹ w BR_RALSAVEL.sql).
SET NOCOUNT ON;
