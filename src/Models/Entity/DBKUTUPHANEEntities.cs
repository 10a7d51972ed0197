/*
 * Defines an Entity Framework Core context over a PostgreSQL database and the plain entity classes
 * it maps, with one DbSet per table. The connection string is read from the application
 * configuration whenever a context is configured, so every instance needs the DBKUTUPHANEEntities
 * entry. References between tables, such as a movement's book and member, are nullable integer
 * columns with no navigation properties, so any join must be written in the query itself.
 */
using Microsoft.EntityFrameworkCore;
using System.Configuration;

namespace MVCKutuphane.Models.Entity
{
    public class DBKUTUPHANEEntities : DbContext
    {
        public DbSet<TBLUYELER> TBLUYELER { get; set; }
        public DbSet<TBLHAREKET> TBLHAREKET { get; set; }
        public DbSet<TBLDUYURULAR> TBLDUYURULAR { get; set; }
        public DbSet<TBLPERSONEL> TBLPERSONEL { get; set; }
        public DbSet<TBLYAZAR> TBLYAZAR { get; set; }
        public DbSet<TBLKITAP> TBLKITAP { get; set; }
        public DbSet<TBLKATEGORI> TBLKATEGORI { get; set; }
        public DbSet<TBLHAKKIMIZDA> TBLHAKKIMIZDA { get; set; }
        public DbSet<TBLILETISIM> TBLILETISIM { get; set; }

        /// <summary>
        /// Runs when a context instance builds its options; if the named entry is missing, the
        /// indexer yields null and reading ConnectionString throws.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            optionsBuilder.UseNpgsql(ConfigurationManager.ConnectionStrings["DBKUTUPHANEEntities"].ConnectionString);
        }
    }

    /// <summary>
    /// Like every entity here, ID is taken as the primary key by EF Core's naming convention.
    /// </summary>
    public class TBLUYELER
    {
        public int ID { get; set; }
        public string ADI { get; set; }
        public string SOYADI { get; set; }
        public string MAIL { get; set; }
        public string KULLANICIADI { get; set; }
        public string SIFRE { get; set; }
        public string FOTOGRAF { get; set; }
        public string OKUL { get; set; }
        /// <summary>
        /// Nullable, so a member's status can be true, false or unset.
        /// </summary>
        public bool? DURUM { get; set; }
    }

    public class TBLHAREKET
    {
        public int ID { get; set; }
        /// <summary>
        /// KITAP and UYE hold raw IDs of a book and a member row.
        /// </summary>
        public int? KITAP { get; set; }
        public int? UYE { get; set; }
        public bool? ISLEMDURUM { get; set; }
    }

    public class TBLDUYURULAR
    {
        public int ID { get; set; }
        public string ICERIK { get; set; }
    }

    public class TBLPERSONEL
    {
        public int ID { get; set; }
        public string PERSONEL { get; set; }
        public bool? DURUM { get; set; }
    }

    public class TBLYAZAR
    {
        public int ID { get; set; }
        public string AD { get; set; }
        public string SOYAD { get; set; }
        public string DETAY { get; set; }
        public bool? DURUM { get; set; }
    }

    public class TBLKITAP
    {
        public int ID { get; set; }
        public string AD { get; set; }
        /// <summary>
        /// Holds an author's ID as a plain number, not a loaded author.
        /// </summary>
        public int? YAZAR { get; set; }
        public bool? DURUM2 { get; set; }
    }

    public class TBLKATEGORI
    {
        public int ID { get; set; }
        public string AD { get; set; }
        public bool? DURUM { get; set; }
    }

    public class TBLHAKKIMIZDA
    {
        public int ID { get; set; }
        public string ACIKLAMA { get; set; }
    }

    public class TBLILETISIM
    {
        public int ID { get; set; }
        public string AD { get; set; }
        public string MAIL { get; set; }
        public string KONU { get; set; }
        public string MESAJ { get; set; }
    }
}
