/*
 * Lists movement records whose ISLEMDURUM is true, and lets flagged records be switched back. The
 * GET AktifPasif action gathers every category, staff member, author, book and member whose status
 * flag is false. The POST action sets that flag to true for one record picked by type and id,
 * saves it, and redirects back to the GET action, so the record drops out of the list.
 */
using MVCKutuphane.Models;
using MVCKutuphane.Models.Entity;
using System.Linq;
using System.Web.Mvc;
//AktifPasıf controllerı kayıt silerken bir sıkıntı çıkmasın diye kayıtlara aktif yada pasif demek gibi bişe...
namespace MVCKutuphane.Controllers
{
    public class islemController : Controller
    {
        /// <summary>
        /// One context per controller instance, shared by all actions of a request.
        /// </summary>
        DBKUTUPHANEEntities db = new DBKUTUPHANEEntities();
    
        public ActionResult Index()
        {
            var degerler = db.TBLHAREKET.Where(x => x.ISLEMDURUM == true).ToList();
            return View(degerler);
        }

        [HttpGet]
        public ActionResult AktifPasif()
        {
            AktifPasifViewModel model = new AktifPasifViewModel
            {
                Kategoriler = db.TBLKATEGORI.Where(x => x.DURUM == false).ToList(),
                Personeller = db.TBLPERSONEL.Where(x => x.DURUM == false).ToList(),
                Yazarlar = db.TBLYAZAR.Where(x => x.DURUM == false).ToList(),
                Kitaplar = db.TBLKITAP.Where(x => x.DURUM2 == false).ToList(),
                Uyeler = db.TBLUYELER.Where(x => x.DURUM == false).ToList()
            };
            return View(model);
        }

        [HttpPost]
        public ActionResult AktifPasif(int id, string type)
        {
            // type must equal one of these literals exactly as spelled; any other value changes
            // nothing but still saves and redirects.
            if (type == "kategori")
            {
                var kategori = db.TBLKATEGORI.Find(id);
                kategori.DURUM = true;
            }
            else if (type == "kitap")
            {
                var kitap = db.TBLKITAP.Find(id);
                kitap.DURUM2 = true;
            }
            else if (type == "yazarlar")
            {
                var yazar = db.TBLYAZAR.Find(id);
                yazar.DURUM = true;
            }
            else if (type == "uyeler")
            {
                var uye = db.TBLUYELER.Find(id);
                uye.DURUM = true;
            }
            else if (type == "personelller")
            {
                var personel = db.TBLPERSONEL.Find(id);
                personel.DURUM = true;
            }

            // Persists only the single flag change made above.
            db.SaveChanges();
            return RedirectToAction("AktifPasif");
        }
    }
}
