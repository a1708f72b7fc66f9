/*
 * Serves the public pages: current movies, upcoming movies and single-movie details. Each listing
 * or detail action queries through a context owned by the controller and passes a loaded list to
 * its view, and the context is released in Dispose.
 */
using movies_Planet.Models;
using System;
using System.Linq;
using System.Web;
using System.Web.Mvc;

namespace movies_Planet.Controllers
{
    public class HomeController : Controller
    {
        private moviesEntities2 cx = new moviesEntities2();


        public ActionResult Index()
        {
             var allMovie = from x in cx.Movies
                             select x;
                return View(allMovie.ToList());
        
        }

        public ActionResult movies()
        {
            var allMovie = from x in cx.Movies
                           select x;
            return View(allMovie.ToList());

        }
        
        public ActionResult UpcomingMovies()
        {
            var allMovie = from x in cx.Upcomings
                           select x;
            return View(allMovie.ToList());

        }
      
        public ActionResult tickets()
        {

            return View();
        }


        /// <summary>
        /// An unknown id yields an empty list instead of an error, so the view must handle zero
        /// items.
        /// </summary>
        public ActionResult detail(int id)
        {
            var select = from x in cx.Movies
                         where x.Id == id
                         select x;
            return View(select.ToList());
        }
        public ActionResult Upcomingdetail(int id)
        {
            var select = from x in cx.Upcomings
                         where x.Id == id
                         select x;
            return View(select.ToList());
        }


    public ActionResult Login()
    {
            return View();
     }

        protected override void Dispose(bool disposing)
        {
            if (disposing) cx.Dispose();
            base.Dispose(disposing);
        }
    }
}
