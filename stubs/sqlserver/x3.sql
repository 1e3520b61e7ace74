-- Seed of the SQL Server replacement (server.py): the ERP tables that the program reads and
-- writes, in schema X3, with only the columns that its queries name, and sample data.
-- SQLite dialect; loaded into a fresh in-memory database at each start, so the orders of
-- "today" are written relative to the day the server loads.

CREATE TABLE X3.AUTILIS (
    LOGIN_0 TEXT COLLATE NOCASE,
    ZPASPLAN_0 TEXT COLLATE NOCASE,
    ENAFLG_0 INTEGER
);

CREATE TABLE X3.ZRFUSERS (
    PLNCFY_0 TEXT COLLATE NOCASE,
    EMPNUM_0 INTEGER,
    USERNOM_0 TEXT COLLATE NOCASE,
    USERAPEL1_0 TEXT COLLATE NOCASE,
    USERAPEL2_0 TEXT COLLATE NOCASE
);

CREATE TABLE X3.ZRFLOGUSERS (
    ROWID INTEGER PRIMARY KEY,
    UPDTICK_0 INTEGER,
    PLNCFY_0 TEXT COLLATE NOCASE,
    EMPNUM_0 INTEGER,
    LOGDATEIN_0 TEXT,
    LOGDATEOUT_0 TEXT,
    CREDATTIM_0 TEXT,
    UPDDATTIM_0 TEXT,
    AUUID_0 TEXT,
    CREUSR_0 TEXT COLLATE NOCASE,
    UPDUSR_0 TEXT COLLATE NOCASE
);

CREATE TABLE X3.MFGHEAD (
    MFGNUM_0 TEXT COLLATE NOCASE,
    PLNFCY_0 TEXT COLLATE NOCASE,
    STRDAT_0 TEXT,
    ENDDAT_0 TEXT
);

CREATE TABLE X3.MFGITM (
    MFGNUM_0 TEXT COLLATE NOCASE,
    ITMREF_0 TEXT COLLATE NOCASE,
    UOMEXTQTY_0 REAL
);

CREATE TABLE X3.ITMMASTER (
    ITMREF_0 TEXT COLLATE NOCASE,
    ITMDES1_0 TEXT COLLATE NOCASE
);

CREATE TABLE X3.ZETPROTER (
    FCY_0 TEXT COLLATE NOCASE,
    MFGNUM_0 TEXT COLLATE NOCASE,
    NUMERO_0 INTEGER,
    PCK_0 TEXT COLLATE NOCASE,
    -- written as quoted text: SQL Server refuses text that is no number, and so does the CHECK
    CANTEMBALAJE_0 NUMERIC CHECK (typeof(CANTEMBALAJE_0) IN ('integer', 'real')),
    LEIDA_0 INTEGER,
    EMPNUM_0 INTEGER,
    FLEIDA_0 TEXT,
    HLEIDA_0 TEXT,
    TERMINAL_0 TEXT COLLATE NOCASE,
    ZTURNO_0 INTEGER
);

INSERT INTO X3.AUTILIS VALUES
    ('ana', 'clave1', 2),
    ('luis', 'clave2', 1);

INSERT INTO X3.ZRFUSERS VALUES
    ('PL01', 101, 'Ana', 'García', 'López'),
    ('PL01', 102, 'Luis', 'Martín', 'Ruiz'),
    ('PL02', 201, 'Eva', 'Sanz', 'Gil');

INSERT INTO X3.MFGHEAD VALUES
    ('OFPL01-0000000001', 'PL01', date('now', 'localtime'), date('now', 'localtime')),
    ('OFPL01-0000000002', 'PL01', date('now', 'localtime'), date('now', 'localtime')),
    ('OFPL01-0000000003', 'PL01', date('now', 'localtime'), date('now', 'localtime')),
    ('OFPL01-0000000004', 'PL01', date('now', 'localtime', '-10 days'), date('now', 'localtime', '-9 days')),
    ('OFPL02-0000000001', 'PL02', date('now', 'localtime'), date('now', 'localtime'));

INSERT INTO X3.ITMMASTER VALUES
    ('ART001', 'CAJA MODULAR N.2 8 X 16 GRANIT'),
    ('ART002', 'TAPA CIEGA 8 X 16 BLANCA');

INSERT INTO X3.MFGITM VALUES
    ('OFPL01-0000000001', 'ART001', 36),
    ('OFPL01-0000000002', 'ART002', 120.5),
    ('OFPL01-0000000003', 'ART001', 24),
    ('OFPL01-0000000004', 'ART002', 60),
    ('OFPL02-0000000001', 'ART001', 12);

INSERT INTO X3.ZETPROTER VALUES
    ('PL01', 'OFPL01-0000000001', 1, 'CAJA', 12, 1, 0, '', '', '', 0),
    ('PL01', 'OFPL01-0000000001', 2, 'CAJA', 12, 1, 0, '', '', '', 0),
    ('PL01', 'OFPL01-0000000001', 3, 'CAJA', 12, 1, 0, '', '', '', 0),
    ('PL01', 'OFPL01-0000000002', 1, 'PALET', 50, 2, 101, strftime('%Y%m%d', 'now', 'localtime'), '08:15:', 'RF01', 1),
    ('PL01', 'OFPL01-0000000002', 2, 'PALET', 50, 2, 101, strftime('%Y%m%d', 'now', 'localtime'), '08:20:', 'RF01', 1),
    ('PL01', 'OFPL01-0000000002', 3, 'BOLSA', 20, 1, 0, '', '', '', 0),
    ('PL01', 'OFPL01-0000000003', 1, 'CAJA', 12, 2, 102, strftime('%Y%m%d', 'now', 'localtime'), '14:05:', 'RF01', 2),
    ('PL01', 'OFPL01-0000000003', 2, 'CAJA', 12, 2, 102, strftime('%Y%m%d', 'now', 'localtime'), '14:10:', 'RF01', 2),
    ('PL01', 'OFPL01-0000000004', 1, 'PALET', 60, 1, 0, '', '', '', 0),
    ('PL01', 'OFPL01-0000000004', 2, 'PALET', 30, 1, 0, '', '', '', 0),
    ('PL01', 'OFPL01-0000000004', 3, 'CAJA', 24, 1, 0, '', '', '', 0),
    ('PL01', 'OFPL01-0000000004', 4, 'CAJA', 24, 1, 0, '', '', '', 0),
    ('PL02', 'OFPL02-0000000001', 1, 'CAJA', 12, 1, 0, '', '', '', 0);
