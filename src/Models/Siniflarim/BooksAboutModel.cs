/*
 * Carries a sequence of book rows and a sequence of TBLHAKKIMIZDA rows so one view can render
 * both.
 */
using MVCKutuphane.Models.Entity;
using System.Collections.Generic;

namespace MVCKutuphane.Models.Siniflarim
{
    public class BooksAboutModel
    {
        public IEnumerable<TBLKITAP> Deger1 { get; set; }
        public IEnumerable<TBLHAKKIMIZDA> Deger2 { get; set; }
    }
}
