#!/usr/bin/env bash
# Builds and starts the application (start.sh), puts its own rows into DBKUTUPHANE and drives the pages with curl.
cd "$(dirname "$0")"
./start.sh >/tmp/kutuphane-start.log 2>&1 || { cat /tmp/kutuphane-start.log; echo "0 passed, 1 failed"; exit 1; }
U=http://127.0.0.1:8080 J=$(mktemp) t=t$$ p=0 f=0
q() { PGPASSWORD=kutuphane psql -h 127.0.0.1 -U kutuphane -d DBKUTUPHANE -qtAX -F ' ' -v t=$t "$@"; }
c() { curl -s -b $J -c $J "$@"; }
yer() { c -o /dev/null -w '%{redirect_url}' "$@"; }
ok() { if eval "$2"; then p=$((p+1)); else f=$((f+1)); echo "FAIL: $1"; fi; }
read M1 M2 Y1 Y2 K1 K2 H1 H3 PK PP <<<"$(q <<'SQL'
INSERT INTO "TBLUYELER"("ADI","SOYADI","MAIL","KULLANICIADI","SIFRE","OKUL","DURUM") VALUES ('Ad'||:'t','Soyad','u'||:'t','ku','1','Okul'||:'t',true) RETURNING "ID" AS m1 \gset
INSERT INTO "TBLUYELER"("ADI","MAIL","SIFRE","DURUM") VALUES ('Pasif'||:'t','v'||:'t','1',false) RETURNING "ID" AS m2 \gset
INSERT INTO "TBLYAZAR"("AD","SOYAD","DURUM") VALUES ('Yazar'||:'t','S',true) RETURNING "ID" AS y1 \gset
INSERT INTO "TBLYAZAR"("AD","SOYAD","DURUM") VALUES ('Pasif'||:'t','S',false) RETURNING "ID" AS y2 \gset
INSERT INTO "TBLKITAP"("AD","YAZAR","DURUM2") VALUES ('Kitap1'||:'t',:y1,true) RETURNING "ID" AS k1 \gset
INSERT INTO "TBLKITAP"("AD","YAZAR","DURUM2") VALUES ('Pasif'||:'t',:y2,false) RETURNING "ID" AS k2 \gset
INSERT INTO "TBLHAREKET"("KITAP","UYE","ISLEMDURUM") VALUES (:k1,:m1,true) RETURNING "ID" AS h1 \gset
INSERT INTO "TBLHAREKET"("KITAP","UYE","ISLEMDURUM") VALUES (:k1,:m1,false) RETURNING "ID" AS h3 \gset
INSERT INTO "TBLHAREKET"("KITAP","UYE","ISLEMDURUM") VALUES (:k2,:m2,true);
INSERT INTO "TBLKATEGORI"("AD","DURUM") VALUES ('Pasif'||:'t',false) RETURNING "ID" AS pk \gset
INSERT INTO "TBLPERSONEL"("PERSONEL","DURUM") VALUES ('Pasif'||:'t',false) RETURNING "ID" AS pp \gset
INSERT INTO "TBLHAKKIMIZDA"("ACIKLAMA") VALUES ('Hakkinda'||:'t');
INSERT INTO "TBLDUYURULAR"("ICERIK") VALUES ('Duyuru'||:'t');
SELECT :m1,:m2,:y1,:y2,:k1,:k2,:h1,:h3,:pk,:pp;
SQL
)"
deger() { q -v i=$3 <<<"SELECT \"$2\" FROM \"$1\" WHERE \"ID\"=:i"; }
uye() { deger TBLUYELER $1 $M1; }
son() { q <<<"SELECT max(\"ID\") FROM \"$1\""; }

x=$(c $U/); ok "home page" '[[ $x == *"/vitrin"* && $x == *"/Panelim"* && $x == *"/Yazar"* ]]'
ok "About and Contact" '[[ $(c $U/Home/About) == *"Your application description page."* && $(c $U/Home/Contact) == *"Your contact page."* ]]'
x=$(c $U/vitrin); ok "vitrin books and about" '[[ $x == *"Kitap1$t"* && $x == *"Hakkinda$t"* ]]'
y=$(yer -d "AD=a&MAIL=m&KONU=k&MESAJ=$t" $U/vitrin/Index)
ok "vitrin contact form" '[[ $y == */vitrin && $(q <<<"SELECT count(*) FROM \"TBLILETISIM\" WHERE \"MESAJ\"=:'"'t'"'") == 1 ]]'

x=$(c -d "MAIL=u$t&SIFRE=yanlis" $U/Login); ok "wrong password" '[[ $x == *"Mail adresi ya da"* ]]'
ok "panel asks for login" '[[ $(yer $U/Panelim) == */Login?ReturnUrl=* ]]'
y=$(yer -d "MAIL=u$t&SIFRE=1" $U/Login); x=$(c $U/Panelim); ok "login and panel" '[[ $y == */Panelim && $x == *"Ad$t Soyad (ku)"* ]]'
grep -v SessionId $J >$J.a; x=$(curl -s -b $J.a $U/Panelim); ok "panel after session expiry" '[[ $x == *"Ad$t Soyad (ku)"* ]]'
q -v m=$M1 <<<"UPDATE \"TBLUYELER\" SET \"OKUL\"='Okul2'||:'t' WHERE \"ID\"=:m"
x=$(c -d ID=$M1 $U/Panelim); ok "panel Index POST" '[[ $x == *"Okul: Okul2$t"* ]]'
printf '\x89PNG\r\n' >$J.png; echo metin >$J.txt; yer -F dosya=@$J.png $U/Panelim/resimyukle >/dev/null; F=$(uye FOTOGRAF)
ok "image upload" '[[ $F == /web2/resimler/*.png ]] && curl -s $U$F | cmp -s - $J.png'
echo '<svg xmlns="http://www.w3.org/2000/svg"/>' >$J.svg; y=$(c -L -F dosya=@$J.svg $U/Panelim/resimyukle)
x=$(c -L -F dosya=@$J.txt $U/Panelim/resimyukle); ok "text and svg upload refused" '[[ $x == *"bir hata"* && $y == *"bir hata"* && $(uye FOTOGRAF) == $F ]]'
x=$(c $U/Panelim/Hesabim); y=$(yer -d "ADI=Yeni$t&SOYADI=S&KULLANICIADI=k&OKUL=O&SIFRE=1&FOTOGRAF=$F" $U/Panelim/Hesabim)
ok "Hesabim" '[[ $x == *"value=\"Ad$t\""* && $x == *"name=\"FOTOGRAF\" value=\"$F\""* && $y == */Panelim && $(uye ADI)$(uye FOTOGRAF) == Yeni$t$F ]]'
x=$(c $U/Panelim/Kitaplarim); ok "Kitaplarim" '[[ $x == *"Kitap $K1,"* && $x != *"Kitap $K2,"* ]]'
ok "DuyuruPanel" '[[ $(c $U/Panelim/DuyuruPanel) == *"Duyuru$t"* ]]'
y=$(yer $U/Panelim/LogOut); ok "LogOut" '[[ $y == */vitrin && $(yer $U/Panelim) == */Login?* ]]'

yer -d "PERSONEL=P$t&DURUM=true" $U/Personel/PersonelEkle >/dev/null; P=$(son TBLPERSONEL)
ok "personel add and list" '[[ $P && $(c $U/Personel/PersonelEkle) == *"DURUM\" value=\"true"* && $(c $U/Personel) == *"P$t <a href=\"/Personel/PersonelGetir/$P\""* ]]'
x=$(c -d "PERSONEL=&DURUM=true" $U/Personel/PersonelEkle)
ok "personel empty name" '[[ $x == *"field-validation-error"* && $(son TBLPERSONEL) == $P ]]'
x=$(c $U/Personel/PersonelGetir/$P); yer -d "ID=$P&PERSONEL=Q$t" $U/Personel/PersonelG%C3%BCncelle >/dev/null
ok "personel edit" '[[ $x == *"value=\"P$t\""* && $(c $U/Personel) == *"Q$t"* ]]'
yer $U/Personel/PersonelSil/$P >/dev/null
ok "personel soft delete" '[[ $(deger TBLPERSONEL DURUM $P) == f && $(c $U/Personel) != *"Q$t"* ]]'
yer -d "AD=A$t&SOYAD=B&DETAY=D&DURUM=true" $U/Yazar/YazarEkle >/dev/null; Y=$(son TBLYAZAR)
x=$(c $U/Yazar); ok "yazar add and list" '[[ $Y && $(c $U/Yazar/YazarEkle) == *"DURUM\" value=\"true"* && $x == *"A$t B <a href=\"/Yazar/YazarKitaplar/$Y\""* && $x == *"Yazar$t S"* && $x != *"Pasif$t"* ]]'
x=$(c $U/Yazar/YazarGetir/$Y); yer -d "ID=$Y&AD=C$t&SOYAD=E&DETAY=F" $U/Yazar/YazarG%C3%BCncelle >/dev/null
ok "yazar edit" '[[ $x == *"value=\"A$t\""* && $(deger TBLYAZAR AD $Y)$(deger TBLYAZAR DETAY $Y) == C${t}F ]]'
yer $U/Yazar/YazarSil/$Y >/dev/null
ok "yazar soft delete" '[[ $(deger TBLYAZAR DURUM $Y) == f && $(c $U/Yazar) != *"C$t"* ]]'
x=$(c $U/Yazar/YazarKitaplar/$Y1); ok "yazar books" '[[ $x == *"Yazar$t S"* && $x == *"Kitap1$t"* && $x != *"Pasif$t"* ]]'

x=$(c $U/islem); ok "islem Index" '[[ $x == *" $H1: kitap"* && $x != *" $H3: kitap"* ]]'
pasif() { [[ $(c $U/islem/AktifPasif) == *"value=\"${1%:*}\" /><input type=\"hidden\" name=\"type\" value=\"${1#*:}\""* ]]; }
aktif() { ! pasif $1; }
hepsi() { for k in $T; do $1 $k || return 1; done; }
durum() { echo $(deger TBLKATEGORI DURUM $PK) $(deger TBLPERSONEL DURUM $PP) $(deger TBLYAZAR DURUM $Y2) $(deger TBLKITAP DURUM2 $K2) $(deger TBLUYELER DURUM $M2); }
T="$PK:kategori $PP:personelller $Y2:yazarlar $K2:kitap $M2:uyeler"
ok "AktifPasif lists" 'hepsi pasif'
for k in $PK $PP $Y2 $K2 $M2; do yer -d "id=$k&type=yok" $U/islem/AktifPasif >/dev/null; done
ok "AktifPasif unknown type" '[[ $(durum) == "f f f f f" ]]'
for k in $T; do yer -d "id=${k%:*}&type=${k#*:}" $U/islem/AktifPasif >/dev/null; done
ok "AktifPasif activates" '[[ $(durum) == "t t t t t" ]] && hepsi aktif'
rm -f $J*
echo "$p passed, $f failed"; [ $f = 0 ]
