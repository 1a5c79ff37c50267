using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.IdentityModel.Tokens.Jwt;
using System.Security.Claims;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LanreVex.WebApi;
using LanreVex.WebApi.Enums;
using LanreVex.WebApiDomain.Models;
using Microsoft.AspNetCore.Hosting.Server.Features;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using LanreVex.WebApi.Contracts;
using Xunit;

namespace LanreVex.Tests
{
    // Tests that connect to 127.0.0.1,1433 share this collection: WebApiStartTests listens there for a while.
    [Collection("Port 1433")]
    public class WebApiStartTests
    {
        internal static IWebHost BuildHost(params string[] args)
        {
            var root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../../LanreVex.WebApi"));
            return Program.CreateWebHostBuilder(args).UseContentRoot(root)
                .ConfigureAppConfiguration((context, config) => config.AddJsonFile("Pantheon.json", optional: false, reloadOnChange: false))
                .Build();
        }

        [Fact]
        public void TheProgramsContainerCreatesEveryController()
        {
            using var host = BuildHost();
            using var scope = host.Services.CreateScope();
            scope.ServiceProvider.GetRequiredService<IHttpContextAccessor>().HttpContext = new DefaultHttpContext { RequestServices = scope.ServiceProvider };

            var failed = typeof(Startup).Assembly.GetTypes()
                .Where(t => typeof(ControllerBase).IsAssignableFrom(t) && !t.IsAbstract)
                .Where(t => { try { ActivatorUtilities.CreateInstance(scope.ServiceProvider, t); return false; } catch (Exception e) { Console.WriteLine(t.Name + ": " + e.Message); return true; } })
                .Select(t => t.Name).ToList();

            Assert.Empty(failed);
        }

        [Fact]
        public void SwaggerDescribesEveryRoute()
        {
            using var host = BuildHost();
            var document = host.Services.GetRequiredService<Swashbuckle.AspNetCore.Swagger.ISwaggerProvider>().GetSwagger("v1");
            Assert.NotEmpty(document.Paths);
        }

        [Fact]
        public void TheMapperStartupBuildsPassesItsValidityCheck()
        {
            using var host = BuildHost();
            host.Services.GetRequiredService<AutoMapper.IConfigurationProvider>().AssertConfigurationIsValid();
        }
    
        // appsettings.json names SQL Server at 127.0.0.1,1433: a listener there sees each connection attempt.
        [Fact]
        public async Task LoginsAndTheSuperUserContextGoAsFarAsTheSqlServerConnection()
        {
            var sqlServer = new TcpListener(IPAddress.Loopback, 1433);
            sqlServer.Start();
            var attempts = 0;
            _ = Task.Run(async () => { while (true) { using var client = await sqlServer.AcceptTcpClientAsync(); attempts++; } });
            try
            {
                using var host = BuildHost("--urls", "http://127.0.0.1:0");
                host.Start();
                using var http = new HttpClient { BaseAddress = new Uri(host.ServerFeatures.Get<IServerAddressesFeature>().Addresses.First()) };
                var body = "{\"username\":\"ana\",\"password\":\"secret\",\"domain\":\"demo\"}";

                var login = await http.PostAsync("api/Authentication/Login", new StringContent(body, Encoding.UTF8, "application/json"));
                Assert.Equal(HttpStatusCode.InternalServerError, login.StatusCode);
                Assert.True(attempts > 0);

                // A failed pool answers with its last error for a while; cleared, it tries again.
                Microsoft.Data.SqlClient.SqlConnection.ClearAllPools();
                var before = attempts;
                var loginV2 = await http.PostAsync("api/v2/auth/login", new StringContent(body, Encoding.UTF8, "application/json"));
                Assert.Contains("Domain 'demo' does not exist.", await loginV2.Content.ReadAsStringAsync());
                Assert.True(attempts > before);

                Microsoft.Data.SqlClient.SqlConnection.ClearAllPools();
                before = attempts;
                using var scope = host.Services.CreateScope();
                Assert.ThrowsAny<Microsoft.Data.SqlClient.SqlException>(() => scope.ServiceProvider.GetRequiredService<SuperUserDbContext>().Database.OpenConnection());
                Assert.True(attempts > before);
            }
            finally
            {
                sqlServer.Stop();
            }
        }
    
        // TaxController.Create stores the contract it is sent as the tax's row.
        [Fact]
        public void ACreateRouteMapsItsContractOntoTheEntity()
        {
            using var host = BuildHost();
            var tax = host.Services.GetRequiredService<AutoMapper.IMapper>().Map<THeSetTax>(new PaTax { VATCode = "S", VAT = 22, Name = "Standard", FiscalCode = "A", Active = true });

            Assert.Equal(("S", 22m, "Standard", "A", "T"), (tax.AcVatcode, tax.AnVat, tax.AcName, tax.AcFiscalCode, tax.AcActive));
        }

        // The back office sends each step of its login as a record to PUT /api/Log/.
        [Fact]
        public async Task ALogRecordPutToTheLogRouteIsWritten()
        {
            using var host = BuildHost("--urls", "http://127.0.0.1:0");
            host.Start();
            using var http = new HttpClient { BaseAddress = new Uri(host.ServerFeatures.Get<IServerAddressesFeature>().Addresses.First()) };
            var message = "Login Start " + Guid.NewGuid();
            var body = "{\"UserName\":\"ivo\",\"Domain\":\"DEMO\",\"Area\":0,\"Action\":\"Login\",\"LogLevel\":2,\"Status\":3,\"Message\":\"" + message + "\",\"Request\":\"{}\"}";

            var put = await http.PutAsync("api/Log/", new StringContent(body, Encoding.UTF8, "application/json"));
            NLog.LogManager.Flush();

            Assert.Equal(HttpStatusCode.OK, put.StatusCode);
            var line = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "logs", DateTime.Now.ToString("yyyy-MM-dd") + ".log")).Single(l => l.Contains(message));
            Assert.Contains("\"UserName\":\"ivo\"", line);
            Assert.Contains("\"Domain\":\"DEMO\"", line);
            Assert.Contains("\"Action\":\"Login\"", line);
        }

        // The program, started as the README says, loads the translations shipped beside LanreVex_Data.dll: its about text answers.
        [Fact]
        public async Task TheProgramsStartLoadsTheTranslations()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../../LanreVex.WebApi"));
            using var program = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("dotnet", $"bin/LanreVex.WebApi/Debug/net10.0/LanreVex.WebApi.dll --urls http://127.0.0.1:{port}") { WorkingDirectory = root, RedirectStandardOutput = true });
            using var http = new HttpClient { BaseAddress = new Uri($"http://127.0.0.1:{port}/") };
            try
            {
                HttpResponseMessage about = null;
                for (var i = 0; i < 120 && about == null; i++)
                    try { about = await http.GetAsync("api/v1/loc/about"); } catch (HttpRequestException) { await Task.Delay(500); }
                Assert.Equal(HttpStatusCode.OK, about.StatusCode);
            }
            finally { program.Kill(); }
        }

        // An SI user, with a token as the login makes it, downloads the product import template; its importer reads no rows.
        [Fact]
        public async Task TheProductImportTemplateDownloadsAndReadsBackEmpty()
        {
            using var host = BuildHost("--urls", "http://127.0.0.1:0");
            host.Start();
            var settings = host.Services.GetRequiredService<IOptions<AppSettings>>().Value;
            var token = new JwtSecurityTokenHandler().CreateEncodedJwt(new SecurityTokenDescriptor
            {
                Subject = new ClaimsIdentity(new[] { new Claim(CustomClaimTypes.Localization, "SI") }),
                Expires = DateTime.UtcNow.AddHours(1),
                SigningCredentials = new SigningCredentials(new SymmetricSecurityKey(Encoding.ASCII.GetBytes(settings.Secret)), SecurityAlgorithms.HmacSha256Signature),
                Issuer = settings.Issuer,
                Audience = settings.Issuer
            });
            using var http = new HttpClient { BaseAddress = new Uri(host.ServerFeatures.Get<IServerAddressesFeature>().Addresses.First()) };
            http.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
            var file = Path.GetTempFileName();
            File.WriteAllBytes(file, await http.GetByteArrayAsync("api/v2/set-item/DownloadImportTemplate"));

            var read = typeof(Startup).Assembly.GetType("LanreVex.WebApi.Helpers.ExcelProductsHelper").GetMethod("GetImportProductsDataFromExcelFile").Invoke(null, new object[] { file });
            File.Delete(file);
            Assert.Empty((System.Collections.IEnumerable)read);
        }
    }
}
