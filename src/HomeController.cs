using System;
using System.Web.Mvc;
//Home controllerıdr, basıcdr.. giriş sayfasını ve iletişim sayfalarını yönetir...
namespace MVCKutuphane.Controllers
{
    /// <summary>
    /// Entry, About and Contact pages; no action here touches the database.
    /// </summary>
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }
        //Hakkında sayfasınmı bu uygulamanın hakkında bilgi verıyır 

        public ActionResult About()
        {
            // The text reaches the view only through ViewBag.Message.
            ViewBag.Message = "Your application description page.";
            return View();
        }

        public ActionResult Contact()
        {
            ViewBag.Message = "Your contact page.";
            return View();
        }
    }
}
