/*
 * Entity Framework 6 data-model types for one database: a context class opens the connection
 * string named MasterEntityContext, exposes a DbSet for each of the twenty entity classes below,
 * and wraps one stored function. Each entity class holds scalar columns as auto-properties and
 * points to related rows through virtual navigation properties. Each foreign-key integer has a
 * matching navigation property that EF keeps in step with it. Classes on the "one" side of a
 * relation fill their collections with empty HashSets when constructed, so new objects can collect
 * children before they are saved.
 */
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    
    /// <summary>
    /// Unit of work over the database. It tracks loaded and added entities until SaveChanges runs,
    /// and is meant to be created and disposed per operation.
    /// </summary>
    public class MasterEntityContext : DbContext
    {
        /// <summary>
        /// The "name=" form makes EF look up this exact connection-string name in the application
        /// configuration. It fails if that entry is absent, instead of falling back to a database
        /// chosen by convention.
        /// </summary>
        public MasterEntityContext()
            : base("name=MasterEntityContext")
        {
        }
    
        /// <summary>
        /// EF calls this only when it must build the model by Code First conventions. That happens
        /// when the configured connection string lacks model metadata.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing here makes a misconfigured connection fail on first use, instead of
            // silently building a convention-based model that may not match the real schema.
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// Every entity class below has a set here, and the name of each property matches its type
        /// name. Queries through these sets are translated to SQL and run when enumerated; Add and
        /// Remove only change tracking until SaveChanges.
        /// </summary>
        public virtual DbSet<tRA_MasterComSite> tRA_MasterComSite { get; set; }
        public virtual DbSet<tRA_AdminUser> tRA_AdminUser { get; set; }
        public virtual DbSet<tRA_AdminUserRole> tRA_AdminUserRole { get; set; }
        public virtual DbSet<tRA_AdminUserRole_AdminUser> tRA_AdminUserRole_AdminUser { get; set; }
        public virtual DbSet<tRA_MasterRefPosDevice> tRA_MasterRefPosDevice { get; set; }
        public virtual DbSet<tRA_SyncConceptStatus> tRA_SyncConceptStatus { get; set; }
        public virtual DbSet<tRA_SyncCycle> tRA_SyncCycle { get; set; }
        public virtual DbSet<tRA_SyncDatalinks> tRA_SyncDatalinks { get; set; }
        public virtual DbSet<tRA_SyncErrorData> tRA_SyncErrorData { get; set; }
        public virtual DbSet<tRA_SyncErrorLog> tRA_SyncErrorLog { get; set; }
        public virtual DbSet<tRA_MasterParamSys> tRA_MasterParamSys { get; set; }
        public virtual DbSet<tRA_LogError> tRA_LogError { get; set; }
        public virtual DbSet<tRA_LogSync> tRA_LogSync { get; set; }
        public virtual DbSet<tRA_WebLog> tRA_WebLog { get; set; }
        public virtual DbSet<tRA_DeviceModule> tRA_DeviceModule { get; set; }
        public virtual DbSet<tRA_Module> tRA_Module { get; set; }
        public virtual DbSet<tRA_ParamSysCache> tRA_ParamSysCache { get; set; }
        public virtual DbSet<tRA_LogServices> tRA_LogServices { get; set; }
        public virtual DbSet<tRA_AnnouncementWeb> tRA_AnnouncementWeb { get; set; }
        public virtual DbSet<tRA_AnnouncementWebSite> tRA_AnnouncementWebSite { get; set; }
    
        /// <summary>
        /// Callers pass the parameter as an ObjectParameter, so the same object carries the input
        /// value and receives any output value the function returns.
        /// </summary>
        public virtual ObjectResult<string> pRA_GetAvailableDomainName(ObjectParameter domainName)
        {
            // Runs the function import by name through the underlying ObjectContext. The
            // ObjectResult can be enumerated only once, and output parameter values are filled in
            // only after the results have been read to the end.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<string>("pRA_GetAvailableDomainName", domainName);
        }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// User account linked to roles through the join entity rather than directly, so adding a role
    /// means adding a tRA_AdminUserRole_AdminUser row.
    /// </summary>
    public class tRA_AdminUser
    {
        public tRA_AdminUser()
        {
            // Starting with an empty set lets code add join rows to a new user without a null
            // check. EF replaces or fills this collection when loading.
            this.tRA_AdminUserRole_AdminUser = new HashSet<tRA_AdminUserRole_AdminUser>();
        }
    
        public int Id { get; set; }
        public string Username { get; set; }
        /// <summary>
        /// Held as raw bytes, so comparing two values needs an element-wise check such as
        /// SequenceEqual. Using == on arrays compares references.
        /// </summary>
        public byte[] Password { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Nullable, so rows may have no creation time; code reading it must handle null.
        /// </summary>
        public Nullable<System.DateTime> Created { get; set; }
    
        public virtual ICollection<tRA_AdminUserRole_AdminUser> tRA_AdminUserRole_AdminUser { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Role referenced by users only through the join entity's AdminRoleId.
    /// </summary>
    public class tRA_AdminUserRole
    {
        public tRA_AdminUserRole()
        {
            this.tRA_AdminUserRole_AdminUser = new HashSet<tRA_AdminUserRole_AdminUser>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<tRA_AdminUserRole_AdminUser> tRA_AdminUserRole_AdminUser { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Explicit join row with its own Id, so a user-role pair is addressed by Id and not by the two
    /// foreign keys. Setting AdminUserId and AdminRoleId alone is enough to link existing rows
    /// without loading them.
    /// </summary>
    public class tRA_AdminUserRole_AdminUser
    {
        public int Id { get; set; }
        public int AdminUserId { get; set; }
        public int AdminRoleId { get; set; }
    
        public virtual tRA_AdminUser tRA_AdminUser { get; set; }
        public virtual tRA_AdminUserRole tRA_AdminUserRole { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Announcement keyed by a Guid, delivered to sites through tRA_AnnouncementWebSite rows.
    /// </summary>
    public class tRA_AnnouncementWeb
    {
        public tRA_AnnouncementWeb()
        {
            this.tRA_AnnouncementWebSite = new HashSet<tRA_AnnouncementWebSite>();
        }
    
        /// <summary>
        /// A Guid key is not generated by the constructor; a new instance holds Guid.Empty until it
        /// is assigned.
        /// </summary>
        public System.Guid acAnnouncementUid { get; set; }
        public string acType { get; set; }
        public string acTitle { get; set; }
        public string acText { get; set; }
        /// <summary>
        /// Both dates are nullable, so an announcement may have an open start, an open end, or
        /// both.
        /// </summary>
        public Nullable<System.DateTime> adStartDate { get; set; }
        public Nullable<System.DateTime> adEndDate { get; set; }
        /// <summary>
        /// Non-nullable, so an unset instance carries DateTime.MinValue here.
        /// </summary>
        public System.DateTime version_uts { get; set; }
        public string acCountry { get; set; }
    
        public virtual ICollection<tRA_AnnouncementWebSite> tRA_AnnouncementWebSite { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Per-site delivery record tying one announcement to one site through acAnnouncementUid and
    /// site_id.
    /// </summary>
    public class tRA_AnnouncementWebSite
    {
        public System.Guid acAnnouncementUid { get; set; }
        public int site_id { get; set; }
        public System.DateTime version_uts { get; set; }
        /// <summary>
        /// Both read fields are nullable, so a delivery row can exist with neither set.
        /// </summary>
        public Nullable<System.DateTime> adReadDate { get; set; }
        public Nullable<int> anReadByUserId { get; set; }
    
        public virtual tRA_AnnouncementWeb tRA_AnnouncementWeb { get; set; }
        public virtual tRA_MasterComSite tRA_MasterComSite { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Assigns a module to a device, with its own int id and a separate Guid.
    /// </summary>
    public class tRA_DeviceModule
    {
        public int device_module_id { get; set; }
        public System.Guid device_module_uid { get; set; }
        public int module_id { get; set; }
        /// <summary>
        /// Nullable, so a row may name a module without a device, and its device navigation may
        /// then be null.
        /// </summary>
        public Nullable<int> device_id { get; set; }
        public Nullable<System.DateTime> version_uts { get; set; }
    
        public virtual tRA_MasterRefPosDevice tRA_MasterRefPosDevice { get; set; }
        public virtual tRA_Module tRA_Module { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Error record whose site and device links are both optional.
    /// </summary>
    public class tRA_LogError
    {
        public int error_id { get; set; }
        public string error_uid { get; set; }
        /// <summary>
        /// Either foreign key may be null, so code that walks to tRA_MasterComSite or
        /// tRA_MasterRefPosDevice must expect null.
        /// </summary>
        public Nullable<int> site_id { get; set; }
        public Nullable<int> device_id { get; set; }
        public System.DateTime error_uts { get; set; }
        public Nullable<int> version_code { get; set; }
        public Nullable<int> fixed_in_version_code { get; set; }
        public string status { get; set; }
        public string severity { get; set; }
        public string file_name { get; set; }
        public string bug { get; set; }
        public string tags { get; set; }
        public string exception_text { get; set; }
        public string caused_by { get; set; }
        public string description { get; set; }
    
        public virtual tRA_MasterComSite tRA_MasterComSite { get; set; }
        public virtual tRA_MasterRefPosDevice tRA_MasterRefPosDevice { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Service log row with no navigation properties. Site, device and invoice are carried as plain
    /// strings, so EF neither enforces nor loads those relations.
    /// </summary>
    public class tRA_LogServices
    {
        public int id { get; set; }
        public string service_type { get; set; }
        public string log_type { get; set; }
        public System.DateTime create_date { get; set; }
        public string site_uid { get; set; }
        public string device_uid { get; set; }
        public string invoice_uid { get; set; }
        public string message { get; set; }
        public string description { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Sync log row that is required to belong to one site and one device, since both foreign keys
    /// are non-nullable ints.
    /// </summary>
    public class tRA_LogSync
    {
        public int sync_id { get; set; }
        public string sync_uid { get; set; }
        public int site_id { get; set; }
        public int device_id { get; set; }
        public string sync_operation { get; set; }
        public System.DateTime start_uts { get; set; }
        public System.DateTime end_uts { get; set; }
        /// <summary>
        /// The @ prefix lets the C# keyword be used as a property name; the property's name, and
        /// the column EF maps it to, is "params".
        /// </summary>
        public string @params { get; set; }
        public string http_status { get; set; }
        public string message { get; set; }
        /// <summary>
        /// Size and count fields are nullable and stay null when not recorded, which is distinct
        /// from zero.
        /// </summary>
        public Nullable<int> request_size { get; set; }
        public Nullable<int> response_size { get; set; }
        public Nullable<int> record_count { get; set; }
        public string next_generation { get; set; }
        public string device_status { get; set; }
        public string device_message { get; set; }
        public string file_name { get; set; }
        public Nullable<int> version_code { get; set; }
    
        public virtual tRA_MasterComSite tRA_MasterComSite { get; set; }
        public virtual tRA_MasterRefPosDevice tRA_MasterRefPosDevice { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Root of most relations: nine collections hang off a site, and most dependent entities point
    /// back to it through site_id.
    /// </summary>
    public class tRA_MasterComSite
    {
        /// <summary>
        /// Initializing all nine collections here means any of them can be added to on a new site
        /// before it is saved.
        /// </summary>
        public tRA_MasterComSite()
        {
            this.tRA_MasterRefPosDevice = new HashSet<tRA_MasterRefPosDevice>();
            this.tRA_SyncConceptStatus = new HashSet<tRA_SyncConceptStatus>();
            this.tRA_SyncDatalinks = new HashSet<tRA_SyncDatalinks>();
            this.tRA_SyncErrorLog = new HashSet<tRA_SyncErrorLog>();
            this.tRA_SyncCycle = new HashSet<tRA_SyncCycle>();
            this.tRA_MasterParamSys = new HashSet<tRA_MasterParamSys>();
            this.tRA_LogError = new HashSet<tRA_LogError>();
            this.tRA_LogSync = new HashSet<tRA_LogSync>();
            this.tRA_AnnouncementWebSite = new HashSet<tRA_AnnouncementWebSite>();
        }
    
        public int site_id { get; set; }
        public string site_uid { get; set; }
        public string identifier { get; set; }
        public string domain_name { get; set; }
        public string server_name { get; set; }
        public string database_name { get; set; }
        public string user_name { get; set; }
        public string user_password { get; set; }
        public string Country { get; set; }
    
        public virtual ICollection<tRA_MasterRefPosDevice> tRA_MasterRefPosDevice { get; set; }
        public virtual ICollection<tRA_SyncConceptStatus> tRA_SyncConceptStatus { get; set; }
        public virtual ICollection<tRA_SyncDatalinks> tRA_SyncDatalinks { get; set; }
        public virtual ICollection<tRA_SyncErrorLog> tRA_SyncErrorLog { get; set; }
        public virtual ICollection<tRA_SyncCycle> tRA_SyncCycle { get; set; }
        public virtual ICollection<tRA_MasterParamSys> tRA_MasterParamSys { get; set; }
        public virtual ICollection<tRA_LogError> tRA_LogError { get; set; }
        public virtual ICollection<tRA_LogSync> tRA_LogSync { get; set; }
        public virtual ICollection<tRA_AnnouncementWebSite> tRA_AnnouncementWebSite { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// License record owned by one site through the non-nullable site_id.
    /// </summary>
    public class tRA_MasterParamSys
    {
        public int license_id { get; set; }
        public string serial_number { get; set; }
        public int site_id { get; set; }
        public string reg_user { get; set; }
        public int quantity { get; set; }
        public string type { get; set; }
        public System.DateTime date { get; set; }
        public System.DateTime expiration_date { get; set; }
        public string license_key { get; set; }
        /// <summary>
        /// The enabled and blocked flags are strings, not bools, so tests on them compare text
        /// values.
        /// </summary>
        public string is_enabled { get; set; }
        public int change_type { get; set; }
        public string is_blocked { get; set; }
    
        public virtual tRA_MasterComSite tRA_MasterComSite { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Device belonging to exactly one site, since site_id is non-nullable. Error logs, sync logs
    /// and module assignments hang off it.
    /// </summary>
    public class tRA_MasterRefPosDevice
    {
        public tRA_MasterRefPosDevice()
        {
            this.tRA_LogError = new HashSet<tRA_LogError>();
            this.tRA_LogSync = new HashSet<tRA_LogSync>();
            this.tRA_DeviceModule = new HashSet<tRA_DeviceModule>();
        }
    
        public int device_id { get; set; }
        public int site_id { get; set; }
        public string device_uid { get; set; }
        /// <summary>
        /// Plain string column; nothing in the model transforms it.
        /// </summary>
        public string password { get; set; }
    
        public virtual tRA_MasterComSite tRA_MasterComSite { get; set; }
        public virtual ICollection<tRA_LogError> tRA_LogError { get; set; }
        public virtual ICollection<tRA_LogSync> tRA_LogSync { get; set; }
        public virtual ICollection<tRA_DeviceModule> tRA_DeviceModule { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Module catalog entry linked to devices through tRA_DeviceModule rows.
    /// </summary>
    public class tRA_Module
    {
        public tRA_Module()
        {
            this.tRA_DeviceModule = new HashSet<tRA_DeviceModule>();
        }
    
        public int module_id { get; set; }
        public System.Guid module_uid { get; set; }
        public string code { get; set; }
        public string name { get; set; }
        public Nullable<System.DateTime> version_uts { get; set; }
    
        public virtual ICollection<tRA_DeviceModule> tRA_DeviceModule { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Holds the same license columns as tRA_MasterParamSys except site_id, is_enabled, change_type
    /// and is_blocked, and has no navigation properties, so it is not tied to a site.
    /// </summary>
    public class tRA_ParamSysCache
    {
        public int license_id { get; set; }
        public string serial_number { get; set; }
        public string reg_user { get; set; }
        public int quantity { get; set; }
        public string type { get; set; }
        public System.DateTime date { get; set; }
        public System.DateTime expiration_date { get; set; }
        public string license_key { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Per-site, per-concept sync marker recording the last successful transfer in a given
    /// direction.
    /// </summary>
    public class tRA_SyncConceptStatus
    {
        public int id { get; set; }
        public int site_id { get; set; }
        public string concept { get; set; }
        public System.DateTime last_successful_transfer_time { get; set; }
        public string direction { get; set; }
        /// <summary>
        /// A nullable bool has three states, so null must be handled apart from false.
        /// </summary>
        public Nullable<bool> is_initialized { get; set; }
    
        public virtual tRA_MasterComSite tRA_MasterComSite { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// One sync run for a site. Both start and end times are non-nullable, so a run is recorded
    /// with both set.
    /// </summary>
    public class tRA_SyncCycle
    {
        public int id { get; set; }
        public int site_id { get; set; }
        public System.DateTime started { get; set; }
        public System.DateTime ended { get; set; }
        public bool is_success { get; set; }
        public string status_message { get; set; }
        public System.DateTime created { get; set; }
    
        public virtual tRA_MasterComSite tRA_MasterComSite { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Per-site connection and API settings for syncing; build and revision are required ints.
    /// </summary>
    public class tRA_SyncDatalinks
    {
        public int id { get; set; }
        public int site_id { get; set; }
        public int build { get; set; }
        public int revision { get; set; }
        public string data_source { get; set; }
        public string initial_catalog { get; set; }
        public string db_user_id { get; set; }
        public string db_password { get; set; }
        public System.DateTime created { get; set; }
        /// <summary>
        /// Both the enabled flag and the starting date are nullable, so null means unset rather
        /// than false or a default date.
        /// </summary>
        public Nullable<bool> is_enabled { get; set; }
        public Nullable<System.DateTime> sync_starting_date { get; set; }
        public string api_password { get; set; }
        public string api_username { get; set; }
    
        public virtual tRA_MasterComSite tRA_MasterComSite { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Sync error payload that has a non-nullable site_id but no navigation property, so the site
    /// must be looked up separately.
    /// </summary>
    public class tRA_SyncErrorData
    {
        public int id { get; set; }
        public int site_id { get; set; }
        /// <summary>
        /// Optional reference to another row; its target is not expressed in this model.
        /// </summary>
        public Nullable<int> referred_id { get; set; }
        public string type { get; set; }
        public string message { get; set; }
        public string data { get; set; }
        public Nullable<System.DateTime> created { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Sync exception record whose site link is optional, unlike tRA_SyncErrorData.
    /// </summary>
    public class tRA_SyncErrorLog
    {
        public int id { get; set; }
        /// <summary>
        /// Nullable, so the site navigation below is null for errors not tied to a site.
        /// </summary>
        public Nullable<int> site_id { get; set; }
        public string exceptionMessage { get; set; }
        public string data { get; set; }
        public System.DateTime created { get; set; }
    
        public virtual tRA_MasterComSite tRA_MasterComSite { get; set; }
    }
}
namespace LanreVex.DataModel.MasterEntities
{
    using System;
    using System.Collections.Generic;
    
    /// <summary>
    /// Web request log with an optional site_id and no navigation property, so no relation to
    /// tRA_MasterComSite is enforced or loaded here.
    /// </summary>
    public class tRA_WebLog
    {
        public int log_id { get; set; }
        public Nullable<int> site_id { get; set; }
        public string type { get; set; }
        public string message { get; set; }
        public string details { get; set; }
        public System.DateTime date { get; set; }
        public string client_ip { get; set; }
        public string client_name { get; set; }
        public string client_type { get; set; }
        public string client_id { get; set; }
    }
}
