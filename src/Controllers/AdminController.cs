/*
 * Lets signed-in administrators add, edit and delete movie and upcoming-movie records and reset
 * theater seat statuses, all through one Entity Framework context held per controller instance.
 * The class-level Authorize attribute covers every action except Index and check. Those two show
 * the login form and match the posted name and password against the admin table before issuing a
 * forms-authentication cookie. Edits read values from Request fields by name, copy them onto an
 * entity the context tracks, call SaveChanges and then redirect to a listing. The context is
 * released in Dispose.
 */
using movies_Planet.Models;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;

namespace movies_Planet.Controllers
{
    [Authorize]
    public class AdminController : Controller
    {
        /// <summary>
        /// MVC builds a new controller per request, so each request gets its own context, released
        /// in Dispose.
        /// </summary>
        private moviesEntities2 cx = new moviesEntities2();
   

        public ViewResult Dashboard()
        {
            // The query is deferred until ToList, so the view receives an already loaded list.
            var allMovie = from x in cx.Movies
                           select x;
            return View(allMovie.ToList());
        }
        [AllowAnonymous]
        public ActionResult Index()
        {
            return View();
        }
        [HttpPost, AllowAnonymous]
        public ActionResult check(){
            // This runs before the credential check, so the session name is set even when login
            // fails.
            Session["sname"] = Request["name"];
            var name = Request["name"];
            var pass = Request["pwd"];
            // Both columns must match exactly; FirstOrDefault returns null when no row matches,
            // which sends control to the Index branch.
            var check = cx.admin.Where(x => x.name == name && x.password == pass).FirstOrDefault();

            if (check != null)
            {
                // Passing false makes the cookie non-persistent, so it ends with the browser
                // session.
                FormsAuthentication.SetAuthCookie(name, false);
                var allmovies = cx.Movies.ToList();
                // The list binds to the routeValues parameter of this overload, so it is not
                // handed to Dashboard as a model; Dashboard queries the movies again.
                return RedirectToAction("Dashboard",allmovies);

            }
            else
            {
				 // A failed login re-renders Index with no model and no error value set.
				 return View("Index");
            }
           
            
            
        }



        public ViewResult addItem()
        {
            return View();
        }
            
        
        public ViewResult addUpcoming()
        {
            return View();
        }

      

        /// <summary>
        /// A row is added only when a file is posted whose extension IsImage accepts; either way
        /// the response redirects to Dashboard.
        /// </summary>
        public ActionResult saveItem(HttpPostedFileBase file)
        {
             if (file != null && IsImage(file.FileName))
                 { 
                // The GUID in "N" format is 32 hex digits with no hyphens, so two uploads named
                // poster.jpg get distinct names; GetFileName keeps only the last path segment.
                string pic = Guid.NewGuid().ToString("N") + "_" + System.IO.Path.GetFileName(file.FileName);
                string path = Server.MapPath("~/Images/" + pic);
                // file is uploaded
                file.SaveAs(path);
                    

                Movy n = new Movy();
                n.Name = Request["mName"];
                n.Driector = Request["Director"];
                n.Type = Request["Type"];
                // Parse throws on a missing or malformed field, so no row is added; for example
                // "2:15:00" becomes 2 hours 15 minutes.
                n.Timing = TimeSpan.Parse(Request["timing"]);
                n.Cast = Request["Cast"];
                n.Genre = Request["genre"];
                n.Language = Request["language"];
                n.ReleaseDate = DateTime.Parse(Request["RelaseDate"]);
                n.Synopsis = Request["synopsis"];
                // Only the generated name is stored; the folder is fixed at ~/Images/ above.
                n.ImgURL = pic;

                // save
                cx.Movies.Add(n);
                cx.SaveChanges();

             }
       
            return RedirectToAction("Dashboard");
        }
       /// <summary>
       /// Follows saveItem but writes to ~/Upcoming/, sets no timing and keeps the release date as
       /// posted text.
       /// </summary>
       public ActionResult saveUpcoming(HttpPostedFileBase file)
        {
             if (file != null && IsImage(file.FileName))
            {
            string pic = Guid.NewGuid().ToString("N") + "_" + System.IO.Path.GetFileName(file.FileName);
            string path = Server.MapPath("~/Upcoming/" + pic);
            // file is uploaded
                    file.SaveAs(path);
                 Upcoming u = new Upcoming();
                u.Name = Request["mName"];
                u.Director = Request["Director"];
                u.Type = Request["Type"];
                u.Cast = Request["Cast"];
                u.Genre = Request["genre"];
                u.Language = Request["language"];
                // No parsing is done here, so any text is stored as the release date.
                u.ReleaseDate = Request["RelaseDate"];
                u.Synopsis = Request["synopsis"];
                u.ImgURL = pic;
                // save
                cx.Upcomings.Add(u);
                cx.SaveChanges();

             }
          
            return RedirectToAction("Dashboard");
        }
        public ViewResult UpdateUpcoming(int id)
        {
            var select = from x in cx.Upcomings
                         where x.Id == id
                         select x;
            // The unexecuted query is passed, so it runs when the view enumerates it; the context
            // is still open then because controller disposal comes after the result executes.
            return View(select);
        }

        public ViewResult Update(int id)
        {
            var select = from x in cx.Movies
                         where x.Id == id
                         select x;
            return View(select);
        }

        public ActionResult SaveUpdate(int id)
        {
            // First throws InvalidOperationException when no movie has this id.
            Movy mov = cx.Movies.Where(x => x.Id == id).First();
            mov.Name = Request["mName"];
            mov.Driector = Request["Director"];
            mov.Type = Request["Type"];
            mov.Timing = TimeSpan.Parse(Request["timing"]);
            mov.Cast = Request["Cast"];
            mov.Genre = Request["genre"];
            mov.Language = Request["language"];
            mov.ReleaseDate = DateTime.Parse(Request["RelaseDate"]);
            mov.Synopsis = Request["synopsis"];

            // Only the copied fields change; ImgURL keeps its stored value.
            cx.SaveChanges();
            var allMovie = cx.Movies.ToList();
            return RedirectToAction("Dashboard", allMovie);
        }

        
        /// <summary>
        /// Loads every seat row of one theater table, marks each Available and writes all changes
        /// in one SaveChanges; Reset2 and Reset3 do the same for their tables.
        /// </summary>
        public ActionResult Reset1()
        {
            var allseat = cx.Theater1.ToList();
            foreach (var seat in allseat)
            {
                seat.SeatStatus = "Available";
            }

            cx.SaveChanges();
            var allMovie = cx.Movies.ToList();
            return RedirectToAction("Dashboard", allMovie);

        }



        public ActionResult Reset2()
        {
            var allseat = cx.Theater2.ToList();
            foreach (var seat in allseat)
            {
                seat.SeatStatus = "Available";
            }

            cx.SaveChanges();
            var allMovie = cx.Movies.ToList();
            return RedirectToAction("Dashboard", allMovie);

        }

        public ActionResult Reset3()
        {
            var allseat = cx.Theater3.ToList();
            foreach (var seat in allseat)
            {
                seat.SeatStatus = "Available";
            }

            cx.SaveChanges();
            var allMovie = cx.Movies.ToList();
            return RedirectToAction("Dashboard", allMovie);

        }

        public ActionResult reset()
        {

            return View();
                     
        }


        public ActionResult updatemovie()
        {
            
            var allMovie = cx.Movies.ToList();
            return View(allMovie);

        }
        public ActionResult updateUpmovie()
        {
            var allMovie = cx.Upcomings.ToList();
            return View(allMovie);

        }

       /// <summary>
       /// Mirrors SaveUpdate for upcoming movies; the release date again stays a plain string.
       /// </summary>
       public ActionResult SaveUpdateUpcoming(int id)
        {
            Upcoming mov = cx.Upcomings.Where(x => x.Id == id).First();
            mov.Name = Request["mName"];
            mov.Director = Request["Director"];
            mov.Type = Request["Type"];
            mov.Cast = Request["Cast"];
            mov.Genre = Request["genre"];
            mov.Language = Request["language"];
            mov.ReleaseDate = Request["RelaseDate"];
            mov.Synopsis = Request["synopsis"];

            cx.SaveChanges();
            var allMovie = cx.Movies.ToList();
            // Redirects to Dashboard; the list passed is of current movies and goes to route
            // values.
            return RedirectToAction("Dashboard", allMovie);
        }
      
        public ActionResult Delete()
        {
            

            var allMovie = from x in cx.Movies
                           select x;
            return View(allMovie.ToList());
        }
        public ActionResult DeleteUpcoming() 
        {
            var allMovie = from x in cx.Upcomings
                           select x;
            return View(allMovie.ToList());
        }

        public ActionResult SaveDelete(int id)

        {
            // Find checks entities the context already tracks before querying; an unknown id skips
            // Remove, so SaveChanges has nothing to write.
            var mov = cx.Movies.Find(id);
            if (mov != null) cx.Movies.Remove(mov);

            cx.SaveChanges();
            var allMovie = cx.Movies.ToList();
            return RedirectToAction("Dashboard", allMovie);
        }

        public ActionResult SaveDeleteUp(int id)

        {
            var mov = cx.Upcomings.Find(id);
            if (mov != null) cx.Upcomings.Remove(mov);

            cx.SaveChanges();
            var allMovie = cx.Movies.ToList();
            // Returns to the upcoming delete list so more rows can be removed.
            return RedirectToAction("DeleteUpcoming", allMovie);
        }

        private static bool IsImage(string fileName)
        {
            // The check uses the name only; "Poster.JPG" folds to ".jpg" and passes, while a name
            // with no extension gives "" and fails.
            var ext = Path.GetExtension(fileName).ToLowerInvariant();
            return ext == ".jpg" || ext == ".jpeg" || ext == ".png" || ext == ".gif";
        }

        protected override void Dispose(bool disposing)
        {
            // The context is disposed only on the explicit disposal path.
            if (disposing) cx.Dispose();
            base.Dispose(disposing);
        }
    }
}
