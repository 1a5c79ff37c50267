/*
 * Hosts the web API. Program builds the web host with NLog logging and a required extra JSON
 * configuration file. Startup registers MVC, JWT bearer authentication, the per-user database
 * context, a singleton session cache, remote API clients, AutoMapper profiles and convention-based
 * interface registrations, then builds the request pipeline. On each request,
 * NinjaPantheonDbContext works out SQL Server credentials from token claims, the session cache,
 * the site record or a JSON login body, and finds out by trial which password variant opens the
 * database. It stores a working combination in SessionCache so later requests skip that trial.
 * Exceptions are logged by an MVC filter and mapped to status codes by the pipeline's exception
 * handler.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Security.Claims;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Diagnostics;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.Data.SqlClient;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.IdentityModel.Tokens;
using Microsoft.OpenApi;
using NLog.Targets;
using NLog.Web;

using LanreVex.SelsaVia;
using LanreVex.SelsaVia.Interfaces;
using LanreVex.WebApi.Contracts;
using LanreVex.WebApi.Helpers;
using LanreVex.WebApi.Security.UserAuth;
using LanreVex.WebApiDomain.Helpers;
using LanreVex.WebApiDomain.Models;
using LanreVex.WebApiDomain.MasterManagers.Interfaces;
using LanreVex.WebApiDomain.MasterModels;
using LanreVex.WFClient;
using LanreVex.WFClient.Interfaces;
using Swashbuckle.AspNetCore.SwaggerUI;

namespace LanreVex.WebApi
{
    /// <summary>
    /// Database context whose connection string is built per request in OnConfiguring from the
    /// current HTTP user, so it can only be used while IHttpContextAccessor has a live request.
    /// </summary>
    public class NinjaPantheonDbContext : PantheonDbContext
    {
        private readonly IHttpContextAccessor _httpContext;
        private readonly ISiteManager _siteManager;
        private readonly ILogger<NinjaPantheonDbContext> _logger;
        private readonly ISessionCache _sessionCache;

        public static readonly LoggerFactory _myLoggerFactory;

        /// <summary>
        /// Handed to each DbTraceInterceptor created for sessions that have a trace key.
        /// </summary>
        private readonly ILogger<DbTraceInterceptor> _traceLogger;

        public NinjaPantheonDbContext(IHttpContextAccessor httpContext, ISiteManager siteManager, ILogger<NinjaPantheonDbContext> logger, ILogger<DbTraceInterceptor> traceLogger, ISessionCache sessionCache)
        {
            _httpContext = httpContext;
            _siteManager = siteManager;
            _logger = logger;
            _sessionCache = sessionCache;

            _traceLogger = traceLogger;
        }
        /// <summary>
        /// Sources are tried in a fixed order. A live session-cache entry supplies everything and
        /// skips the connection trial. Otherwise the site record supplies the server and database,
        /// and the login and ForgotPassword paths use the site's own account. If the password is
        /// still empty, it is read from the request body. If no password turns up at all, the
        /// method returns without setting a SQL Server provider.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {
            // Selects which of the two SqlPasswordHelper.FullPasswordEncrypt variants is used. It
            // stays false unless the cached session says otherwise or the second connection
            // attempt succeeds.
            var is_paWeb = false;
            // Both claims come from the validated JWT. On an anonymous request both are null, so
            // the cache and site lookups are skipped and only the request body can supply
            // credentials.
            var domainName = _httpContext.HttpContext.User?.FindFirst("PantheonWebApiClaim/Domain")?.Value;
            var userName = _httpContext.HttpContext.User?.FindFirst("PantheonWebApiClaim/DatabaseUsername")?.Value;
            string? password = string.Empty; 
            string? serverName = string.Empty;
            string? databaseName = string.Empty;

            // When true, the connection trial below is skipped and the cached paWeb flag is taken
            // as correct.
            var pass_from_session_cache = false;

            if (domainName != null && userName != null)
            {
                var session = _sessionCache.Get(domainName, userName);
                if (session is not null)
                {
                    // A cache hit copies the whole stored session. The user name still comes from
                    // the claim, so a token for another user cannot reuse this entry.
                    pass_from_session_cache = true; 
                    password = session.Password;
                    serverName = session.ServerName;
                    databaseName = session.DatabaseName;
                    is_paWeb = session.paWeb;
                }
                else
                {
                    // Cache miss: only the server and database come from the site here. The
                    // password stays empty unless the path test below applies.
                    var domain = _siteManager.FindByDomainName(domainName);
                    if (domain == null)
                    {
                        _logger.Log(new LogModelOut
                        {
                            Action = nameof(Controllers.AuthenticationController.Login),
                            Area = (int)AreaType.Login,
                            Domain = domainName,
                            LogLevel = (int)LogLevelType.Warning,
                            Message = "Site does not exist",
                            Request = string.Empty,
                            Status = (int)LogStatusType.Failed,
                            UserName = userName
                        });
                        // Returning here leaves the context without a database provider, so
                        // queries on it will fail instead of reaching some other database.
                        return;
                    }

                    serverName = domain.ServerName;
                    databaseName = domain.DatabaseName;

                    // The login and ForgotPassword requests have no per-user database password
                    // yet, so they connect with the site's stored account. For example, a path
                    // ending in "/AuthenticateAndGetToken" replaces both userName and password
                    // with the site's values.
                    if (_httpContext.HttpContext.Request.Path.Value.EndsWith("/AuthenticateAndGetToken")
                        || _httpContext.HttpContext.Request.Path.Value.Contains("ForgotPassword"))
                    {
                        userName = domain.UserName;
                        password = domain.UserPassword;
                    }
                }
            }

            // Used for the mobile app
            if (string.IsNullOrEmpty(password))
            {
                // May overwrite all three values with the Domain, Username and Password from a
                // JSON body. It throws AuthenticationException when any of them is missing, which
                // the pipeline turns into a 401.
                GetPasswordFromRequest(ref domainName, ref userName, ref password);

                if (!string.IsNullOrEmpty(domainName))
                {
                    // The body's domain is looked up again because it may differ from the claim,
                    // or there may have been no claim at all.
                    var domain = _siteManager.FindByDomainName(domainName);
                    if (domain == null)
                    {
                        _logger.Log(new LogModelOut
                        {
                            Action = nameof(Controllers.AuthenticationController.Login),
                            Area = (int)AreaType.Login,
                            Domain = domainName,
                            LogLevel = (int)LogLevelType.Warning,
                            Message = "Site does not exist",
                            Request = string.Empty,
                            Status = (int)LogStatusType.Failed,
                            UserName = userName
                        });
                        return;
                    }

                    serverName = domain.ServerName;
                    databaseName = domain.DatabaseName;
                }
            }

            if (string.IsNullOrEmpty(password))
            {
                // Method called on collection query with no filters
                // Just return an empty set
                return;
            }

            // Sql Server required values
            var sqlStringBuilder = new SqlConnectionStringBuilder();
            // The builder is reused for every attempt below; only its Password is swapped between
            // variants.
            sqlStringBuilder.DataSource = serverName;
            sqlStringBuilder.InitialCatalog = databaseName;
            sqlStringBuilder.UserID = userName;
            // First attempt uses the variant with paWeb false.
            sqlStringBuilder.Password = SqlPasswordHelper.FullPasswordEncrypt(password, false);
            sqlStringBuilder.ApplicationName = " telbevia ";
            sqlStringBuilder.TrustServerCertificate = true;

            // Opening a real connection is the only test of which password variant the server
            // accepts. A success is cached together with the variant flag, so later requests for
            // this domain and user skip the trial.
            if (!pass_from_session_cache)
            {
                // Establish the connection
                using SqlConnection dbConn = new SqlConnection(sqlStringBuilder.ToString());

                try
                {
                    dbConn.Open();
                    // Caches the plain request password, not an encoded form, so the final
                    // encoding can be redone from the flag on each request.
                    _sessionCache.GetOrAdd(domainName, userName, password, serverName, databaseName, is_paWeb);
                }
                catch (SqlException)
                {
                    // Second attempt with the paWeb variant. If this also fails, the prefix/suffix
                    // fallback changes the login's password on the server.
                    sqlStringBuilder.Password = SqlPasswordHelper.FullPasswordEncrypt(password, true);
                    dbConn.ConnectionString = sqlStringBuilder.ToString();
                    try
                    {
                        dbConn.Open();
                        // Recorded before caching so later requests rebuild the same variant from
                        // the cache.
                        is_paWeb = true;
                        _sessionCache.GetOrAdd(domainName, userName, password, serverName, databaseName, is_paWeb);
                    }
                    catch (SqlException)
                    {
                        // To support changing password from the client
                        // we must store it already sufix/perfixed so we have to undo that one
                        StoreFullPrefixSufixToFullEncrypt(userName, password, sqlStringBuilder, dbConn);
                    }
                }
            }

            // Rebuilt because the builder may still hold a variant from a failed attempt. After
            // the prefix/suffix fallback, is_paWeb is still false, which matches the password the
            // stored procedure just set. Nothing was cached on that path, so the next request
            // repeats the trial and succeeds on the first attempt. If the prefix/suffix login also
            // fails, its SqlException leaves this method and the request fails.
            sqlStringBuilder.Password = SqlPasswordHelper.FullPasswordEncrypt(password, is_paWeb);
            optionsBuilder.UseSqlServer(sqlStringBuilder.ConnectionString);

            optionsBuilder.UseLoggerFactory(_myLoggerFactory);

            var config = NLog.LogManager.Configuration;
            // The trace target is optional in nlog.config; without it no interceptor is added.
            var target = config.FindTargetByName("SQLTrace");
            if (target != null)
            {
                // The target is shared by every request: each trace entry carries its own
                // session's connection string (DbTraceInterceptor's scope), and the target reads it
                // from there.
                (target as DatabaseTarget).ConnectionString = "${scopeproperty:item=TraceConnectionString}";

                // Applies the changed target connection string to loggers that already exist.
                NLog.LogManager.ReconfigExistingLoggers();

                // Get also refreshes the session's last-access time. The key is only present after
                // SetTrace was called for this domain and user, and it is never present on the
                // uncached prefix/suffix path.
                var traceKey = _sessionCache.Get(domainName, userName)?.TraceKey;

                if (!string.IsNullOrEmpty(traceKey))
                    optionsBuilder.AddInterceptors(new DbTraceInterceptor(traceKey, sqlStringBuilder.ToString(), _traceLogger));
            }

            base.OnConfiguring(optionsBuilder);
        }

        // Log in with the prefix/sufix password and change it to the fully encrypted one
        private static void StoreFullPrefixSufixToFullEncrypt(string userName, string password, SqlConnectionStringBuilder sqlStringBuilder, SqlConnection dbConn)
        {
            // Logs in with the prefix/suffix form of the password, then calls
            // pPA_SysSQLLoginPswdChange to replace it with the non-paWeb encrypted form. The next
            // attempt with paWeb false then works.
            sqlStringBuilder.Password = SqlPasswordHelper.FullPasswordPrefixSufix(password);

            dbConn.ConnectionString = sqlStringBuilder.ToString();
            dbConn.Open();

            using (var cmd = dbConn.CreateCommand())
            {
                cmd.CommandText = "pPA_SysSQLLoginPswdChange";
                cmd.CommandType = CommandType.StoredProcedure;

                cmd.Parameters.Add(new SqlParameter("@snUserID", userName));
                cmd.Parameters.Add(new SqlParameter("@snPasswdOld", SqlPasswordHelper.FullPasswordPrefixSufix(password)));
                // The new password must be the same variant that OnConfiguring uses afterwards,
                // because is_paWeb stays false on this path.
                cmd.Parameters.Add(new SqlParameter("@snPasswd", SqlPasswordHelper.FullPasswordEncrypt(password, false)));

                var returnParameter = new SqlParameter
                {
                    ParameterName = "@retVal",
                    SqlDbType = SqlDbType.SmallInt,
                    Direction = ParameterDirection.ReturnValue
                };

                cmd.Parameters.Add(returnParameter);

                if (cmd.Connection.State != ConnectionState.Open)
                {
                    cmd.Connection.Open();
                }

                cmd.ExecuteNonQuery();

                // Empties every connection pool in the process, so no pooled connection opened
                // under the old password is reused.
                SqlConnection.ClearAllPools();
            }
        }

        /// <summary>
        /// Reads credentials from the request body only when no password was found. This needs the
        /// body to be seekable, which the EnableBuffering middleware in Configure provides. Without
        /// it, Length and Position would not be available.
        /// </summary>
        private void GetPasswordFromRequest(ref string domainName, ref string userName, ref string password)
        {
            if (string.IsNullOrEmpty(password) && _httpContext.HttpContext.Request.Body.Length > 0)
            {
                // Saved and restored so that MVC model binding can still read the body after this
                // peek.
                var currentRequestBodyPosition = _httpContext.HttpContext.Request.Body.Position;

                // leaveOpen is true, so disposing the reader does not close the request body that
                // the action still needs.
                using (var reader = new StreamReader(_httpContext.HttpContext.Request.Body, Encoding.UTF8, true, 1024, true))
                {
                    _httpContext.HttpContext.Request.Body.Position = 0;

                    // OnConfiguring is synchronous, so the read is run as a task and the thread
                    // blocks on its Result.
                    var task = Task.Run(async () => await reader.ReadToEndAsync());
                    var content = task.Result;

                    var deserialized = Newtonsoft.Json.JsonConvert.DeserializeObject<AuthenticationRequest>(content);
                    // All three fields must be non-empty. A body with only a username and
                    // password, for example, is rejected with AuthenticationException.
                    if (deserialized == null || string.IsNullOrEmpty(deserialized.Domain) || string.IsNullOrEmpty(deserialized.Username) || string.IsNullOrEmpty(deserialized.Password))
                    {
                        throw new AuthenticationException();
                    }

                    domainName = deserialized.Domain;
                    userName = deserialized.Username;
                    password = deserialized.Password;
                }

                _httpContext.HttpContext.Request.Body.Position = currentRequestBodyPosition;
            }
        }
    }

    public class Program
    {
        public static void Main(string[] args)
        {
            // NLog is configured before the host is built, so failures during configuration or
            // startup are logged too.
            var logger = NLogBuilder.ConfigureNLog("nlog.config").GetCurrentClassLogger();

            try
            {
                logger.Debug("init main");
                // As the back office's Application_Start: Localizations/*.ini beside LanreVex_Data.dll.
                LanreVex_Data.Localizations.Localizer.Loc.LoadTranslations();

                CreateWebHostBuilder(args)
                    .ConfigureAppConfiguration((hostingContext, config) =>
                    {
                        // A missing Pantheon.json makes Build throw. The exception is logged below
                        // and rethrown, so the process exits with an error.
                        config.AddJsonFile("Pantheon.json", optional: false, reloadOnChange: false);
                    })
                   .Build().Run();
            }
            catch (Exception exception)
            {
                logger.Error(exception, "Stopped program because of exception");
                // Rethrown so the host process still ends with the original exception after
                // logging.
                throw;
            }
            finally
            {
                // Ensure to flush and stop internal timers/threads before application-exit (Avoid segmentation fault on Linux)
                NLog.LogManager.Shutdown();
            }
        }
            
        /// <summary>
        /// Default logging providers are removed, leaving NLog as the only sink. The minimum level
        /// is Trace, so filtering is left entirely to nlog.config.
        /// </summary>
        public static IWebHostBuilder CreateWebHostBuilder(string[] args)
        {
            var builder = WebHost.CreateDefaultBuilder(args)
               .UseStartup<Startup>()
               .ConfigureLogging(logging =>
               {
                   logging.ClearProviders();
                   logging.SetMinimumLevel(LogLevel.Trace);
               })
               .UseNLog();

            return builder;
        }
    }

    /// <summary>
    /// Process-wide store of verified database credentials per domain and user, with sliding
    /// expiry. Each operation runs under one lock, so sequences such as check-expiry-then-remove
    /// happen as a unit, which ConcurrentDictionary alone does not provide.
    /// </summary>
    public class SessionCache : ISessionCache
    {
        /// <summary>
        /// Sliding lifetime in minutes; zero or a negative value means entries never expire.
        /// </summary>
        private readonly int _sessionMinutes;
        private ConcurrentDictionary<string, SessionInfo> Sessions = new ConcurrentDictionary<string, SessionInfo>();
        private readonly object padlock = new object();

        public SessionCache(int sessionMinutes)
        {
            _sessionMinutes = sessionMinutes;
        }

        /// <summary>
        /// Case-insensitive key, for example domain "Demo" and user "user1" give "DEMO#USER1".
        /// </summary>
        private string GetKey(string domain, string user) => (domain + "#" + user).ToUpper();

        /// <summary>
        /// Does nothing when no entry exists. Afterwards the next request must go through the
        /// connection trial again.
        /// </summary>
        public void Remove(string domain, string user)
        {
            lock (padlock)
            {
                if (Sessions.TryGetValue(GetKey(domain, user), out SessionInfo removing))
                {
                    Sessions.TryRemove(GetKey(domain, user), out SessionInfo removed);
                }
            }
        }

        /// <summary>
        /// Builds a new entry stamped with the current time. If the key already exists, the stored
        /// entry is kept unchanged and the returned object is not the cached one.
        /// </summary>
        public SessionInfo GetOrAdd(string domain, string user, string password, string server, string database, bool paWeb)
        {
            var div = new SessionInfo
            {
                Date = DateTime.Now,
                Domain = domain,
                UserName = user,
                Password = password,
                ServerName = server,
                DatabaseName = database,
                paWeb = paWeb
            };

            lock (padlock)
            {
                Sessions.GetOrAdd(GetKey(domain, user), div);
            }

            return div;
        }

        /// <summary>
        /// Sliding expiry. With 30 minutes and a last access at 10:00, a call at 10:25 returns the
        /// entry and resets Date to 10:25. A call at 11:00 finds 10:55 earlier than now, removes
        /// the entry and returns null, which makes OnConfiguring verify the credentials again.
        /// </summary>
        public SessionInfo Get(string domain, string user)
        {
            lock (padlock)
            {
                if (Sessions.TryGetValue(GetKey(domain, user), out SessionInfo session))
                {
                    if (_sessionMinutes <= 0 || session.Date.AddMinutes(_sessionMinutes) >= DateTime.Now)
                    {
                        session.Date = DateTime.Now;
                        // Date was already changed on the shared instance; this writes the same
                        // object back under the key.
                        Sessions.AddOrUpdate(GetKey(domain, user), session, (k, o) => session);

                        return session;
                    }
                    else if (_sessionMinutes > 0)
                    {
                        Sessions.TryRemove(GetKey(domain, user), out SessionInfo delSession);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Only affects an existing entry. The key is picked up the next time a context is
        /// configured for that user, which then adds the SQL trace interceptor.
        /// </summary>
        public void SetTrace(string domain, string user, string traceKey)
        {
            lock (padlock)
            {
                if (Sessions.TryGetValue(GetKey(domain, user), out SessionInfo session))
                {
                    session.TraceKey = traceKey;
                    Sessions.TryUpdate(GetKey(domain, user), session, session);
                }
            }
        }
    }

    /// <summary>
    /// Mutable instance shared by all requests of one domain and user; changes to it are seen
    /// through the cache without re-adding it.
    /// </summary>
    public class SessionInfo
    {
        public string Domain { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        /// <summary>
        /// Time of last successful lookup, used for sliding expiry.
        /// </summary>
        public DateTime Date { get; set; }
        /// <summary>
        /// Which password variant opened the database, so it can be rebuilt without another
        /// connection trial.
        /// </summary>
        public bool paWeb { get; set; }
        public string TraceKey { get; set; }
    }

    public class Startup
    {
        public Startup(IConfiguration configuration)
        {
            Configuration = configuration;
        }

        public IConfiguration Configuration { get; }

        // This method gets called by the runtime. Use this method to add services to the container.
        public void ConfigureServices(IServiceCollection services)
        {
            // Endpoint routing is turned off because Configure uses UseMvc, which needs that
            // setting.
            services.AddMvc(
                options =>
                {
                    options.Filters.Add(typeof(GlobalExceptionFilters));
                    options.EnableEndpointRouting = false;
                }
            );

            services.AddDbContext<MasterContext>(options => options.UseSqlServer(Configuration.GetConnectionString("RaMasterConnection")));
            services.AddScoped<Controllers.TaskController>(); // other controllers take it

            #region Authentication

            var appSettingsSection = Configuration.GetSection("AppSettings");
            services.Configure<AppSettings>(appSettingsSection);
            services.Configure<PantheonBuildSettings>(Configuration.GetSection("PantheonBuildSettings"));

            // Master connection string
            services.AddScoped<IMasterContextFactory, MasterContextFactory>();
            // Builds a separate service provider during registration only to read the master
            // connection string. Objects resolved from it are not shared with the application's
            // container.
            var masterDbContextFactory = services.BuildServiceProvider().GetService<IMasterContextFactory>();
            var masterDbContext = masterDbContextFactory.Create();
            var masterConnectionString = masterDbContext.Database.GetDbConnection().ConnectionString;

            // The per-user context is registered scoped, and the line below makes
            // PantheonDbContext resolve to that same instance within a request.
            services.AddDbContext<NinjaPantheonDbContext>(options => options.UseSqlServer(masterConnectionString));
            services.AddScoped<PantheonDbContext>(s => s.GetRequiredService<NinjaPantheonDbContext>());
            // Built from the master connection string directly, without the claim-based logic of
            // NinjaPantheonDbContext.
            services.AddScoped(s => new SuperUserDbContext(new DbContextOptionsBuilder<PantheonDbContext>().UseSqlServer(masterConnectionString).Options));

            var appSettings = appSettingsSection.Get<AppSettings>();
            // The secret's ASCII bytes are the HMAC signing key. Tokens must be signed with it and
            // carry the configured Issuer both as issuer and as audience, or authentication fails.
            var key = System.Text.Encoding.ASCII.GetBytes(appSettings.Secret);
            services.AddAuthentication(x =>
            {
                x.DefaultAuthenticateScheme = JwtBearerDefaults.AuthenticationScheme;
                x.DefaultChallengeScheme = JwtBearerDefaults.AuthenticationScheme;
            }).AddJwtBearer(x =>
            {
                x.RequireHttpsMetadata = false;
                // Keeps the raw bearer token in the authentication properties after validation.
                x.SaveToken = true;
                x.TokenValidationParameters = new TokenValidationParameters
                {
                    ValidateIssuerSigningKey = true,
                    IssuerSigningKey = new SymmetricSecurityKey(key),
                    ValidateIssuer = true,
                    ValidIssuer = appSettings.Issuer,
                    ValidateAudience = true,
                    ValidAudience = appSettings.Issuer,
                    ValidateLifetime = true
                };
            });

            #endregion

            // Singleton so that verified credentials survive across requests. SessionMinutes sets
            // the sliding expiry described in SessionCache.Get.
            services.AddSingleton<ISessionCache>(s => new SessionCache(appSettings.SessionMinutes));

            //DI Wrap FiscalizationAndProformaInvoiceClient
            services.AddSingleton<IWFApiDocumentClient>(s => new WFApiDocumentClient(appSettings.WFApiUrl));
            // Singletons with a fixed WFApiUrl, unlike the scoped clients below that read the
            // current request.
            services.AddSingleton<IWFApiFiscalizationClient>(s => new WFApiFiscalizationClient(appSettings.WFApiUrl));
            // PaaS clients: per request, their URL is set from the site (SetApiURL) or WFApiUrl2
            services.AddScoped<IWFApiPrintingClient, WFApiPrintingClient>();
            services.AddScoped<IPAASApiDocumentClient, PAASApiDocumentClient>();
            // Each request gets its own client, built with the request accessor and the WFApiUrl2
            // address.
            services.AddScoped<IWFApiTaskClient>(s => new WFApiTaskClient(s.GetRequiredService<IHttpContextAccessor>(), appSettings.WFApiUrl2));
            services.AddScoped<IWFApiCodebookClient>(s => new WFApiCodebookClient(s.GetRequiredService<IHttpContextAccessor>(), appSettings.WFApiUrl2));
            services.AddScoped<IWFApiMailboxClient>(s => new WFApiMailboxClient(s.GetRequiredService<IHttpContextAccessor>(), appSettings.WFApiUrl2));
            services.AddScoped<IWFApiCompanyClient>(s => new WFApiCompanyClient(s.GetRequiredService<IHttpContextAccessor>(), appSettings.WFApiUrl2));
            services.AddScoped<IWFApiTimerecordClient>(s => new WFApiTimerecordClient(s.GetRequiredService<IHttpContextAccessor>(), appSettings.WFApiUrl2));
            services.AddScoped<IWFApiTravelOrdersClient>(s => new WFApiTravelOrdersClient(s.GetRequiredService<IHttpContextAccessor>(), appSettings.WFApiUrl2));
            services.AddScoped(s => new FtsSoapService.UploadPASoapClient(appSettings.FtsUrl));

            // Add functionality to inject IOptions<T>
            services.AddOptions();

            // Ninjas implementation
            services.AddSwaggerGen(c =>
            {
                c.SwaggerDoc("v1", new OpenApiInfo { Title = "LanreVex API", Version = "v1" });
                c.CustomSchemaIds(t => t.ToString()); // classes of one name stand in several namespaces (contracts, domain, controllers)
            });

            // Every profile is added to one configuration, so a pair of types should be mapped in
            // only one of them.
            services.AddAutoMapper(cfg =>
            {
                cfg.AddProfile(new AutoMapperConfiguration());
                cfg.AddProfile(new AutoMapperPOSConfiguration());

                cfg.AddProfile(new AutoMapperCompanyConfiguration());
                cfg.AddProfile(new AutoMapperEducationConfiguration());
                cfg.AddProfile(new AutoMapperTravelOrdersConfiguration());
                cfg.AddProfile(new AutoMapperVacationConfiguration());
                cfg.AddProfile(new AutoMapperEmployeesConfiguration());
                cfg.AddProfile(new AutoMapperClassificationConfiguration());
                cfg.AddProfile(new AutoMapperGranuleConfiguration());
                cfg.AddProfile(new AutoMapperMoveItemConfiguration());
                cfg.AddProfile(new AutoMapperThemisConfiguration());
                cfg.AddProfile(new AutoMapperManufacturingConfiguration());
                cfg.AddProfile(new AutoMapperAnnouncementConfiguration());
                cfg.AddProfile(new AutoMapperV2Configuration());
                cfg.AddProfile(new AutoMapperV2CashRegjournal());
                cfg.AddProfile(new AutoMapperPOCConfiguration());
                cfg.AddProfile(new AutoMapperCashRegisterConfiguration());
                cfg.AddProfile(new AutoMapperReceivedBillConfiguration());

                cfg.AddProfile(new AutoMapperConfigurationInventoryFixedAssetsV2());
                cfg.AddProfile(new AutoMapperConfigurationUserV2());
            });

            // Singleton caches are registered explicitly here. The convention loop at the end then
            // finds their interfaces already present and leaves them alone.
            services.AddSingleton<IAuthCache>(s => new AuthCache());
            services.AddSingleton<ILicenceRefreshCache>(s => new LicenceRefreshCache());

            services.AddSingleton<ITaldalixLicenses>(s => new TaldalixLicenses());
            services.AddSingleton<ITalvaNixClient>(s => new TalvaNixClient());
            services.AddSingleton<IPaNewsClient>(s => new PaNewsClient());

            // Configure JsonSerializerOptions
            services.Configure<JsonOptions>(opts =>
            {
                // Enable TimeSpan Support
                opts.JsonSerializerOptions.Converters.Add(new JsonTimeSpanConverter());
                // Added to MVC's System.Text.Json settings, so it affects request and response
                // bodies of controllers.
                opts.JsonSerializerOptions.Converters.Add(new LocalDateTimeInputConverter());

                // Use camel case for Json keys
                opts.JsonSerializerOptions.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
            });

            #region Session cache for User Authentication

            // Registered before the convention loop, which skips any interface that is already in
            // the collection.
            services.AddSingleton<IUserAuthCache>(s => new UserAuthCache());

            #endregion

            // Managers, services and clients of the domain, this assembly and the exports under their interface I<ClassName> (in any case); caches live with the app
            foreach (var type in new[] { typeof(MasterContextFactory).Assembly, typeof(Startup).Assembly, typeof(SELTATIX.Exports.Services.TimeRecordPdfExportService).Assembly }.SelectMany(a => a.GetTypes()).Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition))
                if (type.GetInterface("I" + type.Name, true) is Type iface && !services.Any(d => d.ServiceType == iface))
                    services.Add(new ServiceDescriptor(iface, type, type.Name.EndsWith("Cache") ? ServiceLifetime.Singleton : ServiceLifetime.Scoped));
        }

        // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
        public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
        {

            // Registered first so it catches exceptions from every later middleware and
            // controller. AuthenticationException, for example from a login body missing its
            // password, becomes 401. DatabaseUpgradeException becomes a custom 550. Anything else
            // becomes 500, and no response body is written.
            app.UseExceptionHandler(errorApp => errorApp.Run(async context =>
            {
                var error = context.Features.Get<IExceptionHandlerPathFeature>();
                if (error?.Error is AuthenticationException)
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                }
                else if (error?.Error is DatabaseUpgradeException)
                {
                    const int HTTP_DATABASE_UNDER_UPGRADE = 550;
                    context.Response.StatusCode = HTTP_DATABASE_UNDER_UPGRADE;

                    // The reason phrase travels on the status line next to the non-standard code.
                    var statusFeature = context.Response.HttpContext.Features.Get<IHttpResponseFeature>();
                    statusFeature.ReasonPhrase = "Database Upgrade In Progress";
                }
                else
                {
                    context.Response.StatusCode = StatusCodes.Status500InternalServerError;
                }
            }));

            // Sends the Strict-Transport-Security header to clients.
            app.UseHsts();

            app.UseHttpsRedirection();

            app.Use(async (context, next) =>
            {
                // Makes the request body seekable and re-readable. NinjaPantheonDbContext uses
                // this to peek at login credentials without consuming the body before model
                // binding. It must run before MVC.
                context.Request.EnableBuffering();

                await next();
            });

            app.UseSwagger();

            app.UseSwaggerUI(c =>
            {
                c.SwaggerEndpoint("/swagger/v1/swagger.json", "LanreVex API v1");
            });

            // Must come before UseMvc so that User carries the token claims by the time
            // controllers first use the context and OnConfiguring reads them.
            app.UseAuthentication();

            app.UseMvc();
        }
    }

    /// <summary>
    /// MVC exception filter that only logs. It leaves ExceptionHandled false, so the exception
    /// continues to the handler set up in Configure, which picks the status code.
    /// </summary>
    public class GlobalExceptionFilters : IExceptionFilter
    {
        private readonly ILogger _logger;
        public GlobalExceptionFilters(ILogger<GlobalExceptionFilters> logger)
        {
            _logger = logger;
        }
        public void OnException(ExceptionContext context)
        {
            if (!context.ExceptionHandled)
            {
                var ex = context.Exception;
                int status;
                if (ex is UnauthorizedAccessException)
                    status = StatusCodes.Status401Unauthorized;
                else if (ex is InvalidOperationException)
                    status = StatusCodes.Status400BadRequest;
                else
                    status = StatusCodes.Status500InternalServerError;

                // Action and Area carry the login values for every endpoint. The stack trace goes
                // into Request and the action's display name into UserName.
                _logger.Log(new LogModelOut
                {
                    Action = nameof(Controllers.AuthenticationController.Login),
                    Area = (int)AreaType.Login,
                    Domain = nameof(GlobalExceptionFilters),
                    LogLevel = (int)LogLevelType.Error,
                    Message = ex.Message,
                    Request = ex.StackTrace,
                    Status = (int)LogStatusType.Failed,
                    UserName = context.ActionDescriptor.DisplayName
                });
            }
        }
    }
}
