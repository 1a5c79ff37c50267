using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using Xunit;

public class BackOfficeAppTests
{
    // A user who holds the given functions and no granule; every other rule answers false.
    public class Auth : DispatchProxy
    {
        public HashSet<string> Functions;
        protected override object Invoke(MethodInfo targetMethod, object[] args) =>
            targetMethod.Name == "CanAccess" ? Functions.Contains((string)args[0]) :
            targetMethod.ReturnType == typeof(bool) ? (object)false : null;
    }

    [Fact]
    public void MainMenu_GrantsTheSectionsOfTheUsersFunctionsAndLandsOnTheFirst()
    {
        Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("BoClaim/LicenseType", "SELTATIX") }));
        var auth = DispatchProxy.Create<IAuthInfo, Auth>();
        ((Auth)(object)auth).Functions = new HashSet<string> { "PROMETZAL" };

        var tree = new MainNavigationTreeDef(auth).Define();
        var reports = tree.Item.Child(MainNavigationItemId.Reports);

        Assert.True(reports.IsGranted);
        Assert.Equal(("Reports", "Stock"), (reports.Controller, reports.ControllerAction));
        Assert.True(reports.ChildGranted(MainNavigationItemId.ReportsStock));
        Assert.False(reports.ChildGranted(MainNavigationItemId.ReportsPackaging));
        Assert.False(tree.Item.ChildGranted(MainNavigationItemId.Money));
        Assert.Equal(MainNavigationItemId.Reports, MainNavigationHelper.GetFirstAuthItem(tree).Id);
    }

    // The back office started as the README says (Mono's fastcgi server behind nginx), with a
    // listener on the WebApi address of its Web.config that refuses as the WebApi with no database.
    [Fact]
    public async Task LogIn_UnderMono_ShowsTheFormRefusesAnEmptyUserNameAndPostsTheCredentialsToTheWebApi()
    {
        var app = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../../017_LanreVexBackOffice"));
        var apiUrl = XDocument.Load(Path.Combine(app, "src/Web.config")).Descendants("add")
            .Single(a => (string)a.Attribute("key") == "PantheonWebApiUrl").Attribute("value").Value;
        var received = new ConcurrentQueue<string>();
        using var api = new HttpListener();
        api.Prefixes.Add(new Uri(new Uri(apiUrl), "/").ToString());
        api.Start();
        _ = Task.Run(async () =>
        {
            while (api.IsListening)
            {
                var context = await api.GetContextAsync();
                received.Enqueue(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " " + new StreamReader(context.Request.InputStream).ReadToEnd());
                context.Response.StatusCode = 500;
                context.Response.Close();
            }
        });

        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        var port = ((IPEndPoint)tcp.LocalEndpoint).Port;
        tcp.Stop();
        var start = new ProcessStartInfo("bash", $"{app}/run.sh {port}") { RedirectStandardOutput = true, RedirectStandardError = true };
        using var server = Process.Start(start);
        var log = server.StandardOutput.ReadToEndAsync();
        var errors = server.StandardError.ReadToEndAsync();
        using var http = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri($"http://127.0.0.1:{port}/"), Timeout = TimeSpan.FromMinutes(2) };
        try
        {
            string form = null;
            for (var tries = 0; form == null && tries < 120 && !server.HasExited; tries++)
            {
                try
                {
                    var response = await http.GetAsync("Account/LogIn");
                    if (response.StatusCode == HttpStatusCode.OK)
                        form = await response.Content.ReadAsStringAsync();
                }
                catch (HttpRequestException) { }
                if (form == null)
                    await Task.Delay(1000);
            }
            Assert.True(form != null, "the back office did not serve /Account/LogIn: " + (server.HasExited ? await log + await errors : "no answer"));
            Assert.Contains("<form action=\"/Account/LogIn\" method=\"post\">", form);
            Assert.Contains("name=\"Username\"", form);
            Assert.Contains("name=\"Password\" type=\"password\"", form);

            var refused = await (await http.PostAsync("Account/LogIn", new FormUrlEncodedContent(new Dictionary<string, string> { ["DomainName"] = "DEMO", ["Username"] = "", ["Password"] = "secret" }))).Content.ReadAsStringAsync();
            Assert.Contains("<span class=\"field-validation-error\">Required input</span>", refused);
            Assert.DoesNotContain(received, r => r.Contains("/Authentication/"));

            var failed = await (await http.PostAsync("Account/LogIn", new FormUrlEncodedContent(new Dictionary<string, string> { ["DomainName"] = "DEMO", ["Username"] = "ana", ["Password"] = "secret" }))).Content.ReadAsStringAsync();
            var login = Assert.Single(received, r => r.StartsWith("POST /api/Authentication/Login "));
            Assert.Contains("\"Domain\":\"DEMO\"", login);
            Assert.Contains("\"Username\":\"ana\"", login);
            Assert.Contains("Invalid login", failed);
        }
        finally
        {
            if (!server.HasExited)
                Process.Start("kill", server.Id.ToString()).WaitForExit();
            if (!server.WaitForExit(20000))
                server.Kill(true);
            api.Stop();
        }
    }
}
