/*
 * Manages staff rows in TBLPERSONEL with soft deletion. Index lists only rows whose DURUM is true,
 * and PersonelSil sets DURUM to false instead of removing the row. A deleted person therefore
 * leaves the list but stays in the table. Adding a person checks model state and a non-empty name
 * before inserting; getting and updating work by primary key.
 */
using MVCKutuphane.Models.Entity;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace MVCKutuphane.Controllers
{
    public class PersonelController : Controller
    {
        // GET: Personel
        DBKUTUPHANEEntities db = new DBKUTUPHANEEntities();

        public ActionResult Index()
        {
            var degerler = db.TBLPERSONEL.Where(x => x.DURUM == true).ToList();
            return View(degerler);
        }
        [HttpPost]
        public ActionResult PersonelEkle(TBLPERSONEL p)
        {
            // Binding or validation errors redisplay the form along with those errors.
            if (!ModelState.IsValid)
            {
                return View("PersonelEkle");
            }
            if (string.IsNullOrEmpty(p.PERSONEL))
            {
                // An empty name is reported under the key ADI, which the form must use to show the
                // message.
                ModelState.AddModelError("ADI", "Hatalı bir giriş yaptınız...");
                return View("PersonelEkle");
            }
            db.TBLPERSONEL.Add(p);
            db.SaveChanges();
            return RedirectToAction("Index");
        }
        [HttpGet]
        public ActionResult PersonelEkle()
        {

            return View();
        }
        public ActionResult PersonelSil(int id)
        {
            var personel = db.TBLPERSONEL.Find(id);
            // This is a soft delete: the row stays in the table and only leaves the Index list.
            personel.DURUM = false;
            db.SaveChanges();
            return RedirectToAction("Index");
        }
        public ActionResult PersonelGetir(int id)
        {
            var personel = db.TBLPERSONEL.Find(id);
            db.SaveChanges();
            return View("PersonelGetir", personel);
        }
        public ActionResult PersonelGüncelle(TBLPERSONEL p)
        {

            var personel = db.TBLPERSONEL.Find(p.ID);
            // Only the PERSONEL name is copied; DURUM and other columns stay as stored.
            personel.PERSONEL = p.PERSONEL;
            db.SaveChanges();
            return RedirectToAction("Index");
        }

    }
}
