/*
 * Entity Framework database-first context over the tRA_ tables. It opens either through the
 * connection string named BusinessEntities in the application configuration, or through a plain
 * SQL Server connection string that _transform wraps into an EntityClient connection string
 * pointing at the embedded model metadata.
 */
using System.Data.Entity;

namespace FiscalizationLibrary.Data
{
    public class BusinessEntities : DbContext
    {
        public BusinessEntities() : base("name=BusinessEntities")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Code-first model building is refused. The model comes from the embedded csdl, ssdl
            // and msl resources instead, so schema changes have to be made there.
            throw new System.Data.Entity.Infrastructure.UnintentionalCodeFirstException();
        }

        public virtual DbSet<tRA_CompanyUnit> tRA_CompanyUnit { get; set; }
        public virtual DbSet<tRA_ComSite> tRA_ComSite { get; set; }
        public virtual DbSet<tRA_ParamSys> tRA_ParamSys { get; set; }
        public virtual DbSet<tRA_RefPosDevice> tRA_RefPosDevice { get; set; }
        public virtual DbSet<tRA_Move> tRA_Move { get; set; }
        public virtual DbSet<tRA_MoveTax> tRA_MoveTax { get; set; }
        public virtual DbSet<tRA_SetSubj> tRA_SetSubj { get; set; }
        public virtual DbSet<tRA_SetUser> tRA_SetUser { get; set; }
        public virtual DbSet<tRA_SetTax> tRA_SetTax { get; set; }
        public virtual DbSet<tRA_LogFiskal> tRA_LogFiskal { get; set; }

        /// <summary>
        /// Takes a raw provider connection string rather than a configured name, and _transform
        /// rewrites it before the base constructor sees it.
        /// </summary>
        public BusinessEntities(string connectionString)
           : base(_transform(connectionString))
        {
        }

        private static string _transform(string connectionString)
        {
            System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder entityBuilder = new System.Data.Entity.Core.EntityClient.EntityConnectionStringBuilder();

            entityBuilder.Provider = "System.Data.SqlClient";
            entityBuilder.ProviderConnectionString = connectionString;
            entityBuilder.Metadata = "res://*/Data.BusinessEntities.csdl|res://*/Data.BusinessEntities.ssdl|res://*/Data.BusinessEntities.msl";
            return entityBuilder.ToString();
        }
    }
}
