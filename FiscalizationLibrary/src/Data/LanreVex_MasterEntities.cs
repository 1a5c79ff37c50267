/*
 * Entity Framework context over the master database, exposing sets for master sites, their
 * parameter rows, and the C_ tables for sites and invoices to fiscalize, invoices not to fiscalize
 * and the refiscalization log.
 */
namespace FiscalizationLibrary.Data
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    
    public partial class LanreVex_MasterEntities : DbContext
    {
        /// <summary>
        /// Resolves the connection string named LanreVex_MasterEntities from the application
        /// config, so a config without that entry fails here.
        /// </summary>
        public LanreVex_MasterEntities()
            : base("name=LanreVex_MasterEntities")
        {
        }
    
        /// <summary>
        /// Throws whenever EF tries to build the model by Code First conventions, so the mapping
        /// has to come from the model metadata named by the connection string.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Virtual so EF can work through proxies and test doubles can override the sets.
        /// </summary>
        public virtual DbSet<tRA_MasterComSite> tRA_MasterComSite { get; set; }
        public virtual DbSet<tRA_MasterParamSys> tRA_MasterParamSys { get; set; }
        public virtual DbSet<C_InvoicesNotToFiscalize> C_InvoicesNotToFiscalize { get; set; }
        public virtual DbSet<C_SitesToFiscalize> C_SitesToFiscalize { get; set; }
        public virtual DbSet<C_RefiscalizationLog> C_RefiscalizationLog { get; set; }
        public virtual DbSet<C_InvoicesToFiscalize> C_InvoicesToFiscalize { get; set; }
    }
}
