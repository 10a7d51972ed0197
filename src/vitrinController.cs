/*
 * Public landing page that allows anonymous access. The GET packs all TBLKITAP rows and all
 * TBLHAKKIMIZDA rows into one BooksAboutModel for the view. The POST stores a TBLILETISIM message
 * and redirects back to the GET.
 */
using MVCKutuphane.Models.Entity;
using MVCKutuphane.Models.Siniflarim;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace MVCKutuphane.Controllers
{
    [AllowAnonymous]
    public class vitrinController : Controller
    {
        // GET: vitrin
        DBKUTUPHANEEntities db=new DBKUTUPHANEEntities();
        [HttpGet]
        public ActionResult Index() 
        {
            BooksAboutModel t1 = new BooksAboutModel();
            // Every book is loaded, with no DURUM filter.
            t1.Deger1 = db.TBLKITAP.ToList();
            t1.Deger2 = db.TBLHAKKIMIZDA.ToList();


            return View(t1);
        }
        [HttpPost]
        public ActionResult Index(TBLILETISIM t)
        {
            db.TBLILETISIM.Add(t);
            db.SaveChanges();
            // Redirecting after the insert means a browser refresh repeats the GET, not the
            // insert.
            return RedirectToAction("Index");

        }
    }
}
