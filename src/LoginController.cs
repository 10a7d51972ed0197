/*
 * Shows a login form and checks posted mail and password against the member table. On a match it
 * sets a forms authentication cookie, puts the mail in session and redirects to Panelim's Index;
 * otherwise it shows the form again with a message.
 */
using MVCKutuphane.Models.Entity;
using System.Linq;
using System.Web.Mvc;
using System.Web.Security;

namespace MVCKutuphane.Controllers
{
    [AllowAnonymous]
    public class LoginController : Controller
    {
        // GET: Login
        DBKUTUPHANEEntities db = new DBKUTUPHANEEntities();

        [HttpGet]
        public ActionResult Index()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Index(TBLUYELER p)
        {
            // Both fields must match exactly, and with no ordering the first matching row is
            // taken.
            var bilgiler = db.TBLUYELER.FirstOrDefault(x => x.MAIL == p.MAIL && x.SIFRE == p.SIFRE);
            if (bilgiler == null)
            {
                ViewBag.Mesaj = "Mail adresi ya da şifre hatalı.";
                return View();
            }
            // false makes the cookie last only for the browser session.
            FormsAuthentication.SetAuthCookie(bilgiler.MAIL, false);
            Session["MAIL"] = bilgiler.MAIL;
            return RedirectToAction("Index", "Panelim");
        }
    }
}
