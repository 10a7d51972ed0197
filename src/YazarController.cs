/*
 * Maintains authors in TBLYAZAR using the same soft-delete pattern: Index shows only rows whose
 * DURUM is true, and YazarSil flips DURUM to false. YazarGetir loads one author for the edit form,
 * and YazarGüncelle copies the edited fields back by primary key. YazarKitaplar lists the books
 * whose YAZAR column equals the author ID, along with the author's full name.
 */
using MVCKutuphane.Models.Entity;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace MVCKutuphane.Controllers
{
    public class YazarController : Controller
    {
        // GET: Yazar
        DBKUTUPHANEEntities db= new DBKUTUPHANEEntities();
        public ActionResult Index()
        {
            var degerler=db.TBLYAZAR.Where(x=>x.DURUM==true).ToList();
            return View(degerler);
        }

        [HttpGet]
        public ActionResult YazarEkle() 
        {
            return View();
        }
        [HttpPost]
        public ActionResult YazarEkle(TBLYAZAR p) 
        {
            // The posted entity is inserted as bound, so DURUM takes whatever value the form
            // supplied.
            db.TBLYAZAR.Add(p);
            db.SaveChanges();
            return RedirectToAction("Index");
        }
        public ActionResult YazarSil(int id) 
        {
            var yazar = db.TBLYAZAR.Find(id);
            // The row is kept; it only disappears from Index.
            yazar.DURUM = false;
            db.SaveChanges();
            return RedirectToAction("Index");
        }
        public ActionResult YazarGetir(int id) 
        {
            var yazar=db.TBLYAZAR.Find(id);
            return View("YazarGetir", yazar);
        }
        public ActionResult YazarGüncelle(TBLYAZAR p) 
        {

            var yazar =db.TBLYAZAR.Find(p.ID);
            // Only AD, SOYAD and DETAY are copied, so DURUM is unchanged by an edit.
            yazar.AD=p.AD;
            yazar.SOYAD=p.SOYAD;
            yazar.DETAY=p.DETAY;
            db.SaveChanges();
            return RedirectToAction("Index");
        }
        public ActionResult YazarKitaplar(int id) 
        {

            // Inactive authors' books are matched too, since only YAZAR is compared.
            var values=db.TBLKITAP.Where(x=>x.YAZAR==id).ToList();
            // The name is joined inside the query, e.g. AD "X" and SOYAD "Y" give "X Y"; the
            // result is null when no author has that ID.
            var yzrktp = db.TBLYAZAR.Where(x => x.ID == id).Select(y => y.AD + " " + y.SOYAD).FirstOrDefault();
            ViewBag.yzrktpViewBag = yzrktp;
            return View(values);
        }
    }
}
