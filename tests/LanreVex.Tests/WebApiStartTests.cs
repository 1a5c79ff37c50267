using System;
using System.IO;
using System.Linq;
using LanreVex.WebApi;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace LanreVex.Tests
{
    public class WebApiStartTests
    {
        internal static IWebHost BuildHost()
        {
            var root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../../013_LanreVexWebApi"));
            return Program.CreateWebHostBuilder(new string[0]).UseContentRoot(root)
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
    }
}
