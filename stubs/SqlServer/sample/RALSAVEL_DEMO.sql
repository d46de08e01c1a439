-- Dane, nie kod produktu: przyk≥adowa baza klienta programÛw RALSAVEL (FaKir, Kaper, Mag) dla zastÍpczego SQL Servera
-- (stubs/SqlServer), z tabelami, ktÛre czytajπ procedury skryptÛw data\BR_RALSAVEL*.sql. Uruchamiany na master;
-- za kaødym razem zak≥ada tabele programu w bazie RALSAVEL_DEMO od nowa. Kody aktywacyjne sπ fikcyjne (øadna licencja
-- ich nie przyjmie).
IF DB_ID(N'RALSAVEL_DEMO') IS NULL
    CREATE DATABASE [RALSAVEL_DEMO]
GO
USE [RALSAVEL_DEMO]
GO
IF OBJECT_ID(N'dbo.WAPRODBSTATE') IS NOT NULL DROP TABLE dbo.WAPRODBSTATE;
IF OBJECT_ID(N'dbo.FIRMY') IS NOT NULL DROP TABLE dbo.FIRMY;
IF OBJECT_ID(N'dbo.TYPY_DOKUMENTOW') IS NOT NULL DROP TABLE dbo.TYPY_DOKUMENTOW;
IF OBJECT_ID(N'dbo.DOKUMENTY') IS NOT NULL DROP TABLE dbo.DOKUMENTY;
IF OBJECT_ID(N'dbo.ZRODLA_DANYCH') IS NOT NULL DROP TABLE dbo.ZRODLA_DANYCH;
IF OBJECT_ID(N'dbo.REJESTR_VAT') IS NOT NULL DROP TABLE dbo.REJESTR_VAT;
IF OBJECT_ID(N'dbo.ARCHIWUM_DOKUMENTOW') IS NOT NULL DROP TABLE dbo.ARCHIWUM_DOKUMENTOW;
GO
-- Stan bazy: program (PRGKOD 1 FaKir, 2 Kaper, 3 Mag), jego kod aktywacyjny i wersje.
CREATE TABLE dbo.WAPRODBSTATE (PRGKOD smallint NOT NULL PRIMARY KEY, KOD_AKT varchar(60) NULL, DBWER decimal(18, 2) NULL, PRGWER varchar(20) NULL);
-- Firmy; FAKIR/KAPER/MAG: numer typu firmy w programie (0 - firma nie jest prowadzona w programie).
CREATE TABLE dbo.FIRMY (ID_FIRMY decimal(18, 0) NOT NULL PRIMARY KEY, NAZWA varchar(255) NOT NULL, NIP varchar(30) NULL,
    FAKIR tinyint NOT NULL, KAPER tinyint NOT NULL, MAG tinyint NOT NULL);
-- Typy dokumentÛw firm; RODZAJ: DH handlowe, DF finansowe, DM magazynowe.
CREATE TABLE dbo.TYPY_DOKUMENTOW (ID_FIRMY decimal(18, 0) NOT NULL, RODZAJ char(2) NOT NULL, SYGNATURA varchar(20) NOT NULL,
    NAZWA varchar(255) NOT NULL, PRIMARY KEY (ID_FIRMY, RODZAJ, SYGNATURA));
-- Dokumenty; DO_EKSPORTU 1 - oznaczony do wys≥ania do biura; ID_MK_ZRDANYCH/ID_TRANSAKCJI - przyjÍty ze ürÛd≥a danych.
CREATE TABLE dbo.DOKUMENTY (ID_DOKUMENTU int IDENTITY(1, 1) NOT NULL PRIMARY KEY, ID_FIRMY decimal(18, 0) NOT NULL, RODZAJ char(2) NOT NULL,
    SYGNATURA varchar(20) NOT NULL, NUMER varchar(50) NOT NULL, DATA datetime NOT NULL, KWOTA decimal(18, 2) NOT NULL,
    DO_EKSPORTU tinyint NOT NULL DEFAULT 0, ID_MK_ZRDANYCH int NULL, ID_TRANSAKCJI decimal(18, 0) NULL);
-- èrÛd≥a danych firm (PRGKOD 1 FaKir, 2 Kaper; kolumny ID_KP_*, ID_FIRMY_KAPER, ID_TYPU_* tylko dla Kapra).
CREATE TABLE dbo.ZRODLA_DANYCH (ID_MK_ZRDANYCH int NOT NULL PRIMARY KEY, ID_FIRMY decimal(18, 0) NOT NULL, PRGKOD smallint NOT NULL,
    NAZWA varchar(100) NOT NULL, OPIS varchar(255) NULL, ID_KP_IMPORT_ZRDANYCH_I_JEGO_KONFIGURACJA int NULL, ID_FIRMY_KAPER int NULL,
    ID_TYPU_MK_ZRDANYCH int NULL);
-- Rejestr zakupu (Z) i sprzedaøy (S) firm, czytany i zapisywany przez bibliotekÍ NetHelper (pliki KUP; stubs/NetHelper).
CREATE TABLE dbo.REJESTR_VAT (ID_REJESTRU int IDENTITY(1, 1) NOT NULL PRIMARY KEY, ID_FIRMY decimal(18, 0) NOT NULL, RODZAJ char(1) NOT NULL,
    NUMER varchar(50) NOT NULL, DATA datetime NOT NULL, NETTO decimal(18, 2) NOT NULL, VAT decimal(18, 2) NOT NULL, ID_MK_ZRDANYCH int NULL);
-- Archiwum dokumentÛw (e-Dokumenty; stubs/DMSLibrary): pliki do≥πczone do dokumentÛw firm (po numerze dokumentu).
CREATE TABLE dbo.ARCHIWUM_DOKUMENTOW (ID_ARCHIWUM int IDENTITY(1, 1) NOT NULL PRIMARY KEY, ID_FIRMY decimal(18, 0) NOT NULL, NUMER varchar(50) NOT NULL,
    NAZWA_PLIKU varchar(255) NOT NULL, TRESC varchar(max) NULL, ID_MK_ZRDANYCH int NULL, ID_TRANSAKCJI decimal(18, 0) NULL);
GO
INSERT INTO dbo.WAPRODBSTATE VALUES (1, 'DEMO-BEZ-LICENCJI-FK', 10.50, '10.50.0'), (2, 'DEMO-BEZ-LICENCJI-KP', 10.30, '10.30.0'),
    (3, 'DEMO-BEZ-LICENCJI-MG', 9.90, '9.90.0');
INSERT INTO dbo.FIRMY VALUES (1, 'Przyk≥adowa Firma Handlowa Sp. z o.o.', '5260000001', 1, 0, 1),
    (2, 'Zak≥ad Us≥ugowy PrÛbny', '5260000002', 1, 1, 0), (3, 'Kadry Demo S.A.', '5260000003', 0, 1, 1);
INSERT INTO dbo.TYPY_DOKUMENTOW VALUES (1, 'DH', 'FV', 'Faktura VAT'), (1, 'DH', 'PA', 'Paragon'), (1, 'DF', 'KP', 'Kasa przyjmie'),
    (1, 'DF', 'KW', 'Kasa wyda'), (1, 'DM', 'PZ', 'PrzyjÍcie zewnÍtrzne'), (1, 'DM', 'WZ', 'Wydanie zewnÍtrzne'),
    (3, 'DH', 'FV', 'Faktura VAT'), (3, 'DF', 'BP', 'Bank przyjmie'), (3, 'DM', 'MM', 'PrzesuniÍcie miÍdzymagazynowe');
INSERT INTO dbo.DOKUMENTY (ID_FIRMY, RODZAJ, SYGNATURA, NUMER, DATA, KWOTA, ID_MK_ZRDANYCH, ID_TRANSAKCJI) VALUES
    (1, 'DH', 'FV', 'FV 1/2026', '20261201', 1230.00, NULL, NULL), (1, 'DH', 'PA', 'PA 1/2026', '20261202', 45.50, NULL, NULL),
    (1, 'DF', 'KP', 'KP 1/2026', '20261203', 1230.00, NULL, NULL), (1, 'DM', 'WZ', 'WZ 1/2026', '20261201', 1000.00, NULL, NULL),
    (3, 'DM', 'MM', 'MM 1/2026', '20261205', 300.00, NULL, NULL), (2, 'DF', 'KP', 'KP 7/2026', '20261110', 99.00, 1, 17),
    (2, 'DF', 'KW', 'KW 8/2026', '20261111', 19.00, 1, 18);
INSERT INTO dbo.ZRODLA_DANYCH VALUES (1, 2, 1, 'Konektor', 'Dane klienta przyjmowane z konektora', NULL, NULL, NULL),
    (2, 1, 1, 'Konektor', 'Dane klienta przyjmowane z konektora', NULL, NULL, NULL),
    (3, 2, 2, 'Konektor - kadry', 'Dane kadrowe z konektora', 1, 2, 1), (4, 3, 2, 'Konektor - kadry', 'Dane kadrowe z konektora', 2, 3, 1);
INSERT INTO dbo.REJESTR_VAT (ID_FIRMY, RODZAJ, NUMER, DATA, NETTO, VAT) VALUES (1, 'S', 'FV 1/2026', '20261201', 1000.00, 230.00),
    (1, 'Z', 'FZ 12/2026', '20261203', 200.00, 46.00);
INSERT INTO dbo.ARCHIWUM_DOKUMENTOW (ID_FIRMY, NUMER, NAZWA_PLIKU, TRESC) VALUES (1, 'FV 1/2026', 'FV_1_2026.pdf', 'JVBERi0xLjQKJcOkw7zDtsOf'),
    (1, 'KP 1/2026', 'KP_1_2026.pdf', 'JVBERi0xLjQKJeLjz9M=');
