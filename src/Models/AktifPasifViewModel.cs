/*
 * Groups lists of categories, staff, authors, books and members so one view can receive all five
 * together.
 */
using MVCKutuphane.Models.Entity;
using System.Collections.Generic;

namespace MVCKutuphane.Models
{
    public class AktifPasifViewModel
    {
        public List<TBLKATEGORI> Kategoriler { get; set; }
        public List<TBLPERSONEL> Personeller { get; set; }
        public List<TBLYAZAR> Yazarlar { get; set; }
        public List<TBLKITAP> Kitaplar { get; set; }
        public List<TBLUYELER> Uyeler { get; set; }
    }
}
