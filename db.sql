-- The tables of DBKUTUPHANE; start.sh runs this file, which leaves tables that are there as they are.
CREATE TABLE IF NOT EXISTS "TBLUYELER" ("ID" serial PRIMARY KEY, "ADI" text, "SOYADI" text, "MAIL" text, "KULLANICIADI" text, "SIFRE" text, "FOTOGRAF" text, "OKUL" text, "DURUM" boolean);
CREATE TABLE IF NOT EXISTS "TBLHAREKET" ("ID" serial PRIMARY KEY, "KITAP" int, "UYE" int, "ISLEMDURUM" boolean);
CREATE TABLE IF NOT EXISTS "TBLDUYURULAR" ("ID" serial PRIMARY KEY, "ICERIK" text);
CREATE TABLE IF NOT EXISTS "TBLPERSONEL" ("ID" serial PRIMARY KEY, "PERSONEL" text, "DURUM" boolean);
CREATE TABLE IF NOT EXISTS "TBLYAZAR" ("ID" serial PRIMARY KEY, "AD" text, "SOYAD" text, "DETAY" text, "DURUM" boolean);
CREATE TABLE IF NOT EXISTS "TBLKITAP" ("ID" serial PRIMARY KEY, "AD" text, "YAZAR" int, "DURUM2" boolean);
CREATE TABLE IF NOT EXISTS "TBLKATEGORI" ("ID" serial PRIMARY KEY, "AD" text, "DURUM" boolean);
CREATE TABLE IF NOT EXISTS "TBLHAKKIMIZDA" ("ID" serial PRIMARY KEY, "ACIKLAMA" text);
CREATE TABLE IF NOT EXISTS "TBLILETISIM" ("ID" serial PRIMARY KEY, "AD" text, "MAIL" text, "KONU" text, "MESAJ" text);
