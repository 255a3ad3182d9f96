-- Stand-in for the host ERP's database (InsERT Subiekt on SQL Server): the SQLite database that
-- the InsERT stand-in creates on first use. It holds the tables and columns that the program's
-- own SQL names, declared with the types its casts expect (INT -> int, BIT -> bool,
-- MONEY -> decimal), plus the stand-in's own tables and columns for what Towar saves.

-- Counters for dictionary ids: ido_wartosc is the next free id.
CREATE TABLE ins_ident (
    ido_nazwa VARCHAR(50) PRIMARY KEY NOT NULL,
    ido_wartosc INT NOT NULL
);

CREATE TABLE sl_CechaTw (
    ctw_Id INT PRIMARY KEY NOT NULL,
    ctw_Nazwa VARCHAR(50) NOT NULL
);

CREATE TABLE sl_GrupaTw (
    grt_Id INT PRIMARY KEY NOT NULL,
    grt_Nazwa VARCHAR(50) NOT NULL
);

CREATE TABLE sl_ModelTw (
    mdt_Id INT PRIMARY KEY NOT NULL,
    mdt_Nazwa VARCHAR(50) NOT NULL
);

CREATE TABLE sl_Rabat (
    rt_id INT PRIMARY KEY NOT NULL,
    rt_Nazwa VARCHAR(50),
    rt_Procent MONEY
);

CREATE TABLE kh__Kontrahent (
    kh_Id INT PRIMARY KEY NOT NULL,
    kh_Symbol VARCHAR(20)
);

-- Extended fields; pwp_TypObiektu -14 marks product fields, pwp_Select the dictionary query
-- (id, value) or empty for a plain text field.
CREATE TABLE pw_Pole (
    pwp_Nazwa VARCHAR(50),
    pwp_Select TEXT,
    pwp_TypObiektu INT
);

CREATE TABLE sl_StawkaVAT (
    vat_Id INT PRIMARY KEY NOT NULL,
    vat_Nazwa VARCHAR(50),
    vat_Stawka MONEY,
    vat_Symbol VARCHAR(10),
    vat_CzyWidoczna BIT
);

CREATE TABLE sl_KrajPochodzenia (
    krp_Id INT PRIMARY KEY NOT NULL,
    krp_Kod VARCHAR(10)
);

CREATE TABLE tw_Parametr (
    twp_SymbolAuto BIT
);

-- The company's own address has adr_TypAdresu = 8.
CREATE TABLE adr__Ewid (
    adr_Nazwa VARCHAR(255),
    adr_NIP VARCHAR(20),
    adr_TypAdresu INT
);

-- Price levels listed by Towar.Ceny.
CREATE TABLE sl_PoziomCeny (
    pc_Id INT PRIMARY KEY NOT NULL,
    pc_Nazwa VARCHAR(50) NOT NULL
);

-- Products; tw_Rodzaj: 1 product, 2 service, 4 returnable packaging, 8 set.
CREATE TABLE tw__Towar (
    tw_Id INT PRIMARY KEY NOT NULL,
    tw_Rodzaj INT NOT NULL,
    tw_Symbol VARCHAR(20) NOT NULL,
    tw_Nazwa VARCHAR(50),
    tw_DostSymbol VARCHAR(20),
    tw_KodKreskowyPodstawowy VARCHAR(20),
    tw_JmPodstawowa VARCHAR(10),
    tw_Pole1 VARCHAR(50),
    tw_Pole2 VARCHAR(50),
    tw_Pole3 VARCHAR(50),
    tw_Pole4 VARCHAR(50),
    tw_Pole5 VARCHAR(50),
    tw_Pole6 VARCHAR(50),
    tw_Pole7 VARCHAR(50),
    tw_Pole8 VARCHAR(50),
    tw_GrupaId INT,
    tw_RabatId INT,
    tw_DostawcaId INT,
    tw_KrajPochodzeniaId INT,
    tw_JmSprzedazyId INT,
    tw_ModelId INT,
    tw_SprzedazVatId INT,
    tw_OznaczenieJpkVat INT,
    tw_CenaKartotekowa MONEY,
    tw_ImportWartoscPLN MONEY,
    tw_ImportNarzutCelny MONEY
);

-- Extra units of measure; jm_IdJednMiary is the unit's code.
CREATE TABLE tw_JednMiary (
    jm_Id INT PRIMARY KEY NOT NULL,
    jm_IdJednMiary VARCHAR(10) NOT NULL,
    jm_IdTowar INT NOT NULL,
    jm_Przelicznik FLOAT,
    jm_JednostkaPorownawcza BIT
);

CREATE TABLE tw_Cena (
    tc_IdTowar INT NOT NULL,
    tc_IdPoziom INT NOT NULL,
    tc_Netto MONEY,
    tc_Brutto MONEY
);

CREATE TABLE tw_Cecha (
    cht_IdTowar INT NOT NULL,
    cht_IdCecha INT NOT NULL
);

CREATE TABLE tw_Zdjecie (
    zd_IdTowar INT NOT NULL,
    zd_Sciezka VARCHAR(255),
    zd_Dane BLOB
);

CREATE TABLE tw_KodKreskowy (
    kk_IdTowar INT NOT NULL,
    kk_Kod VARCHAR(20) NOT NULL
);

-- Kit parts: skl_IdKomplet is the set, skl_IdTowar the part.
CREATE TABLE tw_Skladnik (
    skl_IdKomplet INT NOT NULL,
    skl_IdTowar INT NOT NULL,
    skl_Ilosc FLOAT
);

-- Values of extended fields: text or a dictionary id, stored as given.
CREATE TABLE tw_PoleRozszerzone (
    tpr_IdTowar INT NOT NULL,
    tpr_Nazwa VARCHAR(50) NOT NULL,
    tpr_Wartosc
);

INSERT INTO ins_ident (ido_nazwa, ido_wartosc) VALUES ('sl_CechaTw', 1);
INSERT INTO ins_ident (ido_nazwa, ido_wartosc) VALUES ('sl_GrupaTw', 1);
INSERT INTO ins_ident (ido_nazwa, ido_wartosc) VALUES ('sl_ModelTw', 1);

INSERT INTO sl_StawkaVAT (vat_Id, vat_Nazwa, vat_Stawka, vat_Symbol, vat_CzyWidoczna) VALUES (1, '23%', 23, '23', 1);
INSERT INTO sl_StawkaVAT (vat_Id, vat_Nazwa, vat_Stawka, vat_Symbol, vat_CzyWidoczna) VALUES (2, '8%', 8, '8', 1);
INSERT INTO sl_StawkaVAT (vat_Id, vat_Nazwa, vat_Stawka, vat_Symbol, vat_CzyWidoczna) VALUES (3, '5%', 5, '5', 1);
INSERT INTO sl_StawkaVAT (vat_Id, vat_Nazwa, vat_Stawka, vat_Symbol, vat_CzyWidoczna) VALUES (4, '0%', 0, '0', 1);
INSERT INTO sl_StawkaVAT (vat_Id, vat_Nazwa, vat_Stawka, vat_Symbol, vat_CzyWidoczna) VALUES (5, 'zw', 0, 'zw', 1);

INSERT INTO sl_KrajPochodzenia (krp_Id, krp_Kod) VALUES (1, 'PL');
INSERT INTO sl_KrajPochodzenia (krp_Id, krp_Kod) VALUES (2, 'DE');
INSERT INTO sl_KrajPochodzenia (krp_Id, krp_Kod) VALUES (3, 'CZ');
INSERT INTO sl_KrajPochodzenia (krp_Id, krp_Kod) VALUES (4, 'CN');
INSERT INTO sl_KrajPochodzenia (krp_Id, krp_Kod) VALUES (5, 'US');

INSERT INTO sl_PoziomCeny (pc_Id, pc_Nazwa) VALUES (1, 'Detaliczna');
INSERT INTO sl_PoziomCeny (pc_Id, pc_Nazwa) VALUES (2, 'Hurtowa');
INSERT INTO sl_PoziomCeny (pc_Id, pc_Nazwa) VALUES (3, 'Specjalna');

INSERT INTO tw_Parametr (twp_SymbolAuto) VALUES (0);
