/*
 * Serves a signed-in member's own panel. Each member action finds the current member by the mail
 * in Session["MAIL"], falling back to the authenticated identity name, and then reads or updates
 * that member's TBLUYELER row through one context made per controller instance. Profile edits and
 * photo uploads change the row, save it, and redirect back to Index. Some profile fields are also
 * copied into session. Other actions list the member's TBLHAREKET rows, list all TBLDUYURULAR
 * rows, or sign out.
 */
using MVCKutuphane.Models.Entity;
using System;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace MVCKutuphane.Controllers
{
    /// <summary>
    /// Authorize on the class makes every action here require an authenticated user.
    /// </summary>
    [Authorize]
    public class PanelimController : Controller
    {
        // GET: Panelim
        DBKUTUPHANEEntities db = new DBKUTUPHANEEntities();

        [HttpGet]
        [Authorize]
        public ActionResult Index()
        {
            // The session mail wins when set; otherwise the identity name is compared against
            // MAIL.
            string uyemail = (string)Session["MAIL"] ?? User.Identity.Name;
            var uyevalues = db.TBLUYELER.FirstOrDefault(z => z.MAIL==uyemail);

            // These session keys are rewritten from the stored row on every GET of Index.
            Session["OKUL"] = uyevalues.OKUL;
            Session["ADI"] = uyevalues.ADI;
            Session["SOYADI"] = uyevalues.SOYADI;
            Session["KULLANICIADI"] = uyevalues.KULLANICIADI;
            Session["SIFRE"] = uyevalues.SIFRE;

            return View(uyevalues);
        }

         
        [HttpPost]
        public ActionResult Index(TBLUYELER p)
        {
            // Find looks up the primary key p.ID from the form; the session values come from the
            // stored row rather than the posted fields, and the view is rendered with no model.
            var okulbilgi = db.TBLUYELER.Find(p.ID);
            Session["ID"] = okulbilgi.ID;
            Session["OKUL"] = okulbilgi.OKUL;

            return View();
        }

        [HttpGet]
        public ActionResult Hesabim() 
        {
            string uyemail = (string)Session["MAIL"] ?? User.Identity.Name;
            var deger=db.TBLUYELER.FirstOrDefault(z=>z.MAIL==uyemail);
            return View(deger);
        }

        [HttpPost]
        public ActionResult Hesabim(TBLUYELER p)
        {
            string kullanici=(string)Session["MAIL"] ?? User.Identity.Name;
            // The row is chosen by the current mail, so any ID in the posted model is ignored.
            var k = db.TBLUYELER.FirstOrDefault(x => x.MAIL == kullanici);

            if (k != null)
            {
                // Only these six fields are copied from the form; other columns keep their stored
                // values.
                k.SIFRE = p.SIFRE;
                k.ADI = p.ADI;
                k.SOYADI = p.SOYADI;
                k.KULLANICIADI = p.KULLANICIADI;
                k.OKUL = p.OKUL;
                k.FOTOGRAF = p.FOTOGRAF;

                // Session copies are updated before SaveChanges runs, so if the save throws, the
                // session already holds the new values.
                Session["OKUL"] = k.OKUL;
                Session["ADI"] = k.ADI;
                Session["SOYADI"] = k.SOYADI;
                Session["KULLANICIADI"] = k.KULLANICIADI;
                Session["SIFRE"] = k.SIFRE;
                Session["FOTOGRAF"] = k.FOTOGRAF;


                ViewBag.okul = p.OKUL;

                db.SaveChanges();
            }
            // The redirect happens whether or not a member matched.
            return RedirectToAction("Index", "Panelim");


        }

        [HttpPost]
        public ActionResult resimyukle(HttpPostedFileBase dosya)
        {
            // A null or empty upload skips straight to the redirect, with no message.
            if (dosya != null && dosya.ContentLength > 0)
            {
                try
                {
                    // Yalnızca resim dosyalarını kabul et
                    string uzanti = Path.GetExtension(dosya.FileName);
                    // The MIME type comes only from the extension, set on a dummy name, not from
                    // the file contents. For example, photo.PNG maps to image/png and passes,
                    // while .svg is refused explicitly.
                    string tur = MimeMapping.GetMimeMapping("dosya" + uzanti);
                    if (string.IsNullOrEmpty(uzanti) || !tur.StartsWith("image/", StringComparison.OrdinalIgnoreCase) || tur == "image/svg+xml")
                    {
                        TempData["ErrorMessage"] = "Dosya yüklenirken bir hata oluştu: Yalnızca resim dosyaları yüklenebilir.";
                        return RedirectToAction("Index", "Panelim");
                    }

                    // Dosya adını benzersiz hale getir
                    string dosyaAdi = Guid.NewGuid().ToString()+uzanti;

                    // Kaydedilecek tam yolu oluştur
                    string yol = Path.Combine(Server.MapPath("~/web2/resimler/"), dosyaAdi);

                    // Dosyayı kaydet
                    dosya.SaveAs(yol);

                    // Veritabanına kaydet
                    string kullanici = (string)Session["MAIL"] ?? User.Identity.Name;
                    var k = db.TBLUYELER.FirstOrDefault(x => x.MAIL == kullanici);
                    // If no member matches, the saved file stays on disk and no row changes.
                    if (k != null)
                    {
                        // A site-relative path is stored so views can use it directly as a URL.
                        k.FOTOGRAF = "/web2/resimler/" + dosyaAdi;
                        db.SaveChanges();
                    }
                }
                catch (Exception ex)
                {
                    // The exception text goes into TempData and control falls through to the same
                    // redirect.
                    TempData["ErrorMessage"] = "Dosya yüklenirken bir hata oluştu: " + ex.Message;
                }
            }

            return RedirectToAction("Index", "Panelim");
        }





        public ActionResult Kitaplarim()
        {
            string kullanici = (string)Session["MAIL"] ?? User.Identity.Name;

            // FirstOrDefault on an int gives 0 when no member matches, so the next query then
            // looks for UYE == 0.
            var id = db.TBLUYELER.Where(x => x.MAIL == kullanici).Select(z => z.ID).FirstOrDefault();

            var degerler = db.TBLHAREKET.Where(x=>x.UYE==id).ToList();

            return View(degerler);
        }
        public ActionResult DuyuruPanel() 
        {

            var degerler=db.TBLDUYURULAR.ToList();
            return View(degerler);
        }

        public ActionResult LogOut()
        {
            // SignOut removes the forms authentication ticket; it does not clear session values.
            FormsAuthentication.SignOut();
            return RedirectToAction("Index", "vitrin");
        }
       
        
    }
}
