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
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using LanreVex.BackOffice.Authorization;
using LanreVex.BackOffice.Enums;
using LanreVex.BackOffice.Helpers;
using LanreVex.WebApi.Contracts;
using Xunit;

public class BackOfficeAppTests : IClassFixture<BackOfficeAppTests.BackOffice>
{
    // A user who holds the given functions and granules (none unless given); every other rule answers false.
    public class Auth : DispatchProxy
    {
        public HashSet<string> Functions, Granules = new HashSet<string>();
        protected override object Invoke(MethodInfo targetMethod, object[] args) =>
            targetMethod.Name == "CanAccess" ? Functions.Contains((string)args[0]) :
            targetMethod.Name == "HasGranule" ? Granules.Contains((string)args[0]) :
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

    // The back office started as the README says (Mono's fastcgi server behind nginx), once for
    // the tests of this class, with a listener on the WebApi address of its Web.config. The
    // listener answers as the WebApi (its contracts, System.Text.Json in camel case) for the user
    // "ivo" of DEMO: the login, the user, the system and password parameters, the permissions
    // (SIFDASH for the dashboard, PROMETZAL for the stock report, HRKEDELAVCISS for the own
    // employee data, PROMETSPRCENE for price changes, SIFPROG for fiscal devices, PROMET for
    // received bills, SIFMNEMODOCS for documents, HRSIFTRVLDNEVNICE with its delete right for
    // daily wages), no worker, no granules, one dashboard, a received bill K1, one tax, a document
    // type of set Y, its document 2600000000001 and the deletion of daily wage D1; every other
    // request, and the login of anyone else, fails as the WebApi with no database.
    public sealed class BackOffice : IDisposable
    {
        public readonly ConcurrentQueue<string> Received = new ConcurrentQueue<string>();
        public readonly int Port;
        public readonly string StartFailure;
        readonly HttpListener api = new HttpListener();
        readonly Process server;

        public BackOffice()
        {
            var app = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../../LanreVex.BackOffice"));
            var apiUrl = XDocument.Load(Path.Combine(app, "src/Web.config")).Descendants("add")
                .Single(a => (string)a.Attribute("key") == "PantheonWebApiUrl").Attribute("value").Value;
            api.Prefixes.Add(new Uri(new Uri(apiUrl), "/").ToString());
            api.Start();
            _ = Task.Run(async () =>
            {
                while (api.IsListening)
                {
                    var context = await api.GetContextAsync();
                    var request = context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + new StreamReader(context.Request.InputStream).ReadToEnd();
                    Received.Enqueue(request);
                    var answer = Answer(request);
                    context.Response.StatusCode = answer == null ? 500 : 200;
                    if (answer != null)
                    {
                        context.Response.ContentType = "application/json; charset=utf-8";
                        JsonSerializer.Serialize(context.Response.OutputStream, answer, new JsonSerializerOptions(JsonSerializerDefaults.Web));
                    }
                    context.Response.Close();
                }
            });

            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            Port = ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            server = Process.Start(new ProcessStartInfo("bash", $"{app}/run.sh {Port}") { RedirectStandardOutput = true, RedirectStandardError = true });
            var log = server.StandardOutput.ReadToEndAsync();
            var errors = server.StandardError.ReadToEndAsync();
            using var http = Client();
            for (var tries = 0; tries < 120 && !server.HasExited; tries++)
            {
                try
                {
                    if (http.GetAsync("Account/LogIn").Result.StatusCode == HttpStatusCode.OK)
                        return;
                }
                catch (AggregateException) { }
                Thread.Sleep(1000);
            }
            StartFailure = "the back office did not serve /Account/LogIn: " + (server.HasExited ? log.Result + errors.Result : "no answer");
        }

        // Lists the case form loads, answered empty.
        static readonly string[] Lists = { "GET /api/DocumentType/GetPerformedTasksDocTypes ", "GET /api/CostSheet/GetServiceItems ", "GET /api/Country/Get ", "GET /api/Currency " };

        static object Answer(string request)
        {
            var route = request.Substring(0, request.IndexOf(' ', request.IndexOf(' ') + 1));
            return route switch
            {
                "POST /api/Authentication/Login" => request.Contains("\"Username\":\"ivo\"") ? new AuthenticationResult { Success = true, Token = "ivo-token" } : null,
                "GET /api/Authentication/GetUser" => new PaUser { UserId = 7, UserAnQId = 7, Username = "ivo", DisplayName = "Ivo", DomainName = "DEMO", Language = "EN" },
                "GET /api/SysParam" => new PaSysParams { CompanyCountryCode = "SI" },
                "GET /api/Company/PasswordSysParamFields/" => new PasswordSysParamFields { MinLength = 6 },
                "GET /api/Authentication/UserPermissions/7" => new[] { "SIFDASH", "PROMETZAL", "HRKEDELAVCISS", "PROMETSPRCENE", "SIFPROG", "PROMET", "SIFMNEMODOCS", "HRSIFTRVLDNEVNICE" }
                    .Select(f => new PaUserAuthentication { Function = f, CanSelect = true, CanDelete = f == "HRSIFTRVLDNEVNICE" }),
                "GET /api/Granules/7" => new PaGranule[0],
                "GET /api/Granules/Update/False" => true,
                "GET /api/dashboard?localization=EU" => new[] { new LookupItemResponse(3, "Sales") },
                "GET /api/dashboard/3?localization=EU" => new ZDashboard
                {
                    DashId = 3, DashName = "Sales", Panels = new[] { new ZDashPanel { Title = "Top items", Type = "T", FilterValuesList = new List<string>(),
                        DataTable = new ZDashTableData { Columns = new List<string> { "Item", "Amount" }, Data = new Dictionary<string, List<List<ZRowCellData>>> { ["All"] = new List<List<ZRowCellData>> { new List<ZRowCellData> {
                            new ZRowCellData { Column = "Item", DataType = "varchar", Value = "Bread" }, new ZRowCellData { Column = "Amount", DataType = "decimal", Value = 1234m } } } } } } }
                },
                "GET /api/v1/product-price-items/prim-currency" => new LookupItemResponse("EUR", "Euro"),
                "GET /api/Move/GetById/K1" => new PaMove { AcKey = "K1", DocType = "3000" },
                "GET /api/Tax/Get" => new[] { new PaTax { VATCode = "S" } },
                "GET /api/CostDrv/get-statuses" => new[] { new CostDrvStatus { Status = "O", Name = "Open", AcActive = "T" } },
                "GET /api/DocumentType/GetDocumentTypeById?docType=0000" => new DocumentType { DocType = "0000", SetOf = "Y" },
                "GET /api/Document/GetById/2600000000001" => new PaDocument { Id = 5, AcKey = "2600000000001" },
                "DELETE /api/v1/daily-wages/delete-daily-wage/D1" => new DailyWage { DailyAllow = "D1", Name = "Domestic" },
                _ => Lists.Any(request.StartsWith) ? new object[0] : null,
            };
        }

        public HttpClient Client() => new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }) { BaseAddress = new Uri($"http://127.0.0.1:{Port}/"), Timeout = TimeSpan.FromMinutes(2) };

        public void Dispose()
        {
            if (!server.HasExited)
                Process.Start("kill", server.Id.ToString()).WaitForExit();
            if (!server.WaitForExit(20000))
                server.Kill(true);
            api.Stop();
        }
    }

    readonly BackOffice backOffice;

    public BackOfficeAppTests(BackOffice backOffice)
    {
        this.backOffice = backOffice;
        Assert.True(backOffice.StartFailure == null, backOffice.StartFailure);
        backOffice.Received.Clear();
    }

    [Fact]
    public async Task LogIn_UnderMono_ShowsTheFormRefusesAnEmptyUserNameAndPostsTheCredentialsToTheWebApi()
    {
        using var http = backOffice.Client();
        var received = backOffice.Received;

        var form = await http.GetStringAsync("Account/LogIn");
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

    // Signed in, the user lands on the dashboard, whose layout shows the main menu of the user's
    // permissions as nested links.
    [Fact]
    public async Task SignIn_OpensTheDashboardWithTheMainMenu()
    {
        using var http = backOffice.Client();

        var signIn = await http.PostAsync("Account/LogIn", new FormUrlEncodedContent(new Dictionary<string, string> { ["DomainName"] = "DEMO", ["Username"] = "ivo", ["Password"] = "secret7" }));
        Assert.Equal(HttpStatusCode.Found, signIn.StatusCode);
        var dashboard = await http.GetAsync(signIn.Headers.Location);
        var page = await dashboard.Content.ReadAsStringAsync();

        Assert.True(dashboard.StatusCode == HttpStatusCode.OK, page);
        Assert.Contains("<h1>Sales</h1>", page);
        Assert.Contains("<td>1.234,00</td>", page);
        Assert.Matches("<nav>.*<li><a href=\"/Reports/Stock\">[^<]+</a>\\s*<ul>\\s*<li><a href=\"/Reports/Stock\">", page.Replace("\n", " "));
    }

    static async Task SignIn(HttpClient http) =>
        Assert.Equal(HttpStatusCode.Found, (await http.PostAsync("Account/LogIn", new FormUrlEncodedContent(new Dictionary<string, string> { ["DomainName"] = "DEMO", ["Username"] = "ivo", ["Password"] = "secret7" }))).StatusCode);

    // The taxes tab needs SIFDENARTARST, which the signed-in user lacks.
    [Fact]
    public async Task AScreenOfARoleTheUserLacks_ShowsTheMissingPermissionTab()
    {
        using var http = backOffice.Client();
        await SignIn(http);

        var taxes = await http.GetAsync("Taxes/");
        var page = await taxes.Content.ReadAsStringAsync();

        Assert.True(taxes.StatusCode == HttpStatusCode.OK, page);
        Assert.Contains("<h1>Missing permission</h1>", page);
        Assert.Contains("<p>SIFDENARTARST</p>", page);
        Assert.DoesNotContain("<nav>", page);
    }

    // GET /Cases/Create is the case form (the wholesale create action of the same name answers no GET);
    // its service items come from the WebApi's CostSheet route.
    [Fact]
    public async Task TheCaseForm_AsksTheWebApiForItsLists()
    {
        using var http = backOffice.Client();
        await SignIn(http);
        backOffice.Received.Clear();

        var form = await http.GetAsync("Cases/Create");
        var page = await form.Content.ReadAsStringAsync();

        Assert.True(form.StatusCode == HttpStatusCode.OK, page);
        Assert.Contains("<form action=\"/Cases/Create\" method=\"post\">", page);
        foreach (var list in new[] { "CostSheet/GetServiceItems", "Country/Get", "Currency", "PaymentMethod/GetFiltered/", "v1/Employees/get-all-paEmployees", "Users/GetTPaUsers" })
            Assert.Contains(backOffice.Received, r => r.StartsWith("GET /api/" + list));
    }

    // The fixed-asset count's status answers GET, the only verb the action takes: the WebApi's
    // reply (here the empty body of its failure) comes back as JSON instead of a server error.
    [Fact]
    public async Task TheFixedAssetCountStatus_IsReturnedToAGet()
    {
        using var http = backOffice.Client();
        await SignIn(http);
        backOffice.Received.Clear();

        var status = await http.GetAsync("InventoryFixedAssets/Status?qid=5");
        var body = await status.Content.ReadAsStringAsync();

        Assert.True(status.StatusCode == HttpStatusCode.OK, body);
        Assert.Equal("{\"status\":\"\"}", body);
        Assert.Contains(backOffice.Received, r => r.StartsWith("GET /api/v1/inventory-fixed-assets/status?qid=5 "));
    }

    // Without granules the general employee right shows the employee list; with the travel-orders
    // granule and only the DENARPOTNAL travel right the section opens on the travel-orders list.
    [Fact]
    public void HumanResourcesMenu_ShowsTheEmployeeListAndLandsOnAGrantedPage()
    {
        Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("BoClaim/LicenseType", "SELTATIX") }));
        LanreVex.BackOffice.Models.MainNavigationItemModel HumanResources(string[] functions, string[] granules)
        {
            var auth = DispatchProxy.Create<IAuthInfo, Auth>();
            ((Auth)(object)auth).Functions = new HashSet<string>(functions);
            ((Auth)(object)auth).Granules = new HashSet<string>(granules);
            return new MainNavigationTreeDef(auth).Define().Item.Child(MainNavigationItemId.HumanResources);
        }

        var employees = HumanResources(new[] { "HRKE", "HRKEDELAVCI" }, new string[0]);
        Assert.True(employees.ChildGranted(MainNavigationItemId.EmployeesIndex));
        Assert.Equal(("Employees", "Index"), (employees.Controller, employees.ControllerAction));

        var travelOrders = HumanResources(new[] { "DENARPOTNAL" }, new[] { "GR_TO" });
        Assert.True(travelOrders.IsGranted);
        Assert.Equal(("TravelOrders", "Index"), (travelOrders.Controller, travelOrders.ControllerAction));
    }

    // Saving a daily allowance returns to its list, the Create page of the leg's ordinal number.
    [Fact]
    public async Task UpdatingADailyAllowance_ReturnsToItsList()
    {
        using var http = backOffice.Client();
        await SignIn(http);

        var saved = await http.PostAsync("TravelOrdersDailyAllows/UpdateDailyAllow", new FormUrlEncodedContent(new Dictionary<string, string> { ["AnNo"] = "2" }));
        Assert.Equal(HttpStatusCode.Found, saved.StatusCode);
        var list = await http.GetAsync(saved.Headers.Location);
        var page = await list.Content.ReadAsStringAsync();

        Assert.True(list.StatusCode == HttpStatusCode.OK, page);
        Assert.Contains("<form action=\"/TravelOrdersDailyAllows/CreateDailyAllow\" method=\"post\">", page);
    }

    // A user with the right to their own employee data alone saves no note on another worker's
    // foreigner history and edits no other worker's evaluation.
    [Fact]
    public async Task AnOwnDataUser_ChangesNoOtherWorkersForeignerNoteOrEvaluation()
    {
        using var http = backOffice.Client();
        await SignIn(http);
        backOffice.Received.Clear();

        var note = await http.PostAsync("Foreigners/SaveForeignerHistoryNote", new FormUrlEncodedContent(new Dictionary<string, string> { ["qId"] = "4", ["note"] = "Visa renewed", ["worker"] = "W2" }));
        var noteBody = await note.Content.ReadAsStringAsync();
        Assert.True(note.StatusCode == HttpStatusCode.OK, noteBody);
        Assert.Contains("\"Message\":\"PERMISSIONS\"", noteBody);

        await http.PostAsync("Evaluation/Edit", new FormUrlEncodedContent(new Dictionary<string, string> { ["AnQId"] = "4", ["Worker"] = "W2", ["Description"] = "Good" }));

        Assert.DoesNotContain(backOffice.Received, r => r.Contains("history-note") || r.Contains("edit-evaluation"));
    }

    // Removing a price change or deleting a fiscal device takes a POST; a GET (a link or an image
    // on another site) finds no action, the 404 page, and so does not reach the WebApi.
    [Fact]
    public async Task RemovingAPriceChangeOrAFiscalDevice_TakesAPostNotAGet()
    {
        using var http = backOffice.Client();
        await SignIn(http);
        backOffice.Received.Clear();

        foreach (var get in new[] { "PriceChange/Remove?acKey=K1", "FiscalDevice/Delete?id=5" })
            Assert.StartsWith("/Error/Error404", (await http.GetAsync(get)).Headers.Location?.OriginalString);
        Assert.Empty(backOffice.Received);

        await http.PostAsync("PriceChange/Remove", new FormUrlEncodedContent(new Dictionary<string, string> { ["acKey"] = "K1" }));
        await http.PostAsync("FiscalDevice/Delete", new FormUrlEncodedContent(new Dictionary<string, string> { ["id"] = "5" }));
        Assert.Contains(backOffice.Received, r => r.StartsWith("GET /api/Move/RemoveInvoice/K1 "));
        Assert.Contains(backOffice.Received, r => r.StartsWith("DELETE /api/FiscalDevice/5 "));
    }

    // The received bill's form meta data carries the option lists it loads from the WebApi.
    [Fact]
    public async Task TheReceivedBillFormMeta_CarriesItsLists()
    {
        using var http = backOffice.Client();
        await SignIn(http);

        var meta = await http.GetAsync("ReceivedBillPOC/GetFormViewMeta?id=K1");
        var body = await meta.Content.ReadAsStringAsync();

        Assert.True(meta.StatusCode == HttpStatusCode.OK, body);
        Assert.Contains("\"Taxes\":[{\"VATCode\":\"S\"", body);
    }

    // A document key of set Y opens the document editor on the document's qId (the system
    // parameters here give the type's code no length, so the type is "0000").
    [Fact]
    public async Task ADocumentKeyOfSetY_OpensTheDocumentEditorOnItsQId()
    {
        using var http = backOffice.Client();
        await SignIn(http);

        var open = await http.GetAsync("Documents/OpenFormByAcKey?acKey=2600000000001");

        Assert.Equal("/Documents/Edit?qId=5", open.Headers.Location?.OriginalString);
    }

    // Deleting a daily wage answers the WebApi's reply as JSON.
    [Fact]
    public async Task DeletingADailyWage_AnswersTheDeletedWageAsJson()
    {
        using var http = backOffice.Client();
        await SignIn(http);

        var deleted = await http.PostAsync("DailyWages/Delete", new FormUrlEncodedContent(new Dictionary<string, string> { ["dailyWageCode"] = "D1" }));
        var body = await deleted.Content.ReadAsStringAsync();

        Assert.True(deleted.StatusCode == HttpStatusCode.OK, body);
        Assert.Contains("\"DailyAllow\":\"D1\"", body);
    }
}
