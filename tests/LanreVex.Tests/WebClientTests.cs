using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Text;
using System.Threading.Tasks;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi;
using LanreVex.WebClient.PantheonApi.Interfaces;
using Xunit;

public class WebClientTests
{
    class UrlProvider : IApiUrlProvider
    {
        public string Url;
        public string ApiUrl() => Url;
    }

    // Runs the call against a server on this machine that answers one request with the status
    // and JSON given, and hands back what the server received.
    static Task<(T Result, HttpListenerRequest Request, string Body)> Call<T>(int status, string json, Func<PantheonApiVehiclesClient, Task<T>> call)
        => Call(status, json, url => new PantheonApiVehiclesClient(new UrlProvider { Url = url + "api" }), call);

    static async Task<(T Result, HttpListenerRequest Request, string Body)> Call<C, T>(int status, string json, Func<string, C> create, Func<C, Task<T>> call)
    {
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        var port = ((IPEndPoint)tcp.LocalEndpoint).Port;
        tcp.Stop();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var result = call(create($"http://127.0.0.1:{port}/"));
        var context = await listener.GetContextAsync();
        var body = new StreamReader(context.Request.InputStream).ReadToEnd();
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json";
        context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(json));
        context.Response.Close();
        return (await result, context.Request, body);
    }

    [Fact]
    public async Task A_vehicle_is_posted_as_json_with_the_token()
    {
        var (result, request, body) = await Call(200, "{\"InventNum\":\"V1\",\"Name\":\"Van\"}",
            c => c.AddVehicleAsync("tok", new Vehicle { CarRegNo = "LJ-123" }));

        Assert.Equal("POST /api/v1/vehicles", request.HttpMethod + " " + request.Url.AbsolutePath);
        Assert.Equal("Bearer tok", request.Headers["Authorization"]);
        Assert.Contains("\"CarRegNo\":\"LJ-123\"", body);
        Assert.Equal("Van", result.Name);
    }

    [Fact]
    public async Task A_search_takes_every_vehicle_of_the_keywords()
    {
        var (result, request, _) = await Call(200, "{\"Items\":[{\"Name\":\"Van\"}],\"TotalItems\":1}",
            c => c.GetVehicles("tok", "van"));

        Assert.Equal("van", request.QueryString["Keywords"]);
        Assert.Equal("True", request.QueryString["TakeAll"]);
        Assert.Equal("Van", result.Single().Name);
    }

    [Fact]
    public async Task Refusals_of_the_api_become_exceptions()
    {
        await Assert.ThrowsAsync<AuthenticationException>(() => Call(401, "{}", c => c.GetVehicleAsync("tok", "V1")));
        await Assert.ThrowsAsync<UnauthorizedAccessException>(() => Call(403, "{}", c => c.GetVehicleAsync("tok", "V1")));
        await Assert.ThrowsAsync<AuthenticationException>(() => Call(401, "{}", c => c.AddVehicleAsync("tok", new Vehicle())));
    }

    static PantheonApiDocumentClient Documents(string url) => new PantheonApiDocumentClient(new UrlProvider { Url = url + "api" });

    [Fact]
    public async Task A_cost_driver_lookup_sends_its_search()
    {
        var (_, request, _) = await Call(200, "[]", url => new PantheonApiCostDrvClient(new UrlProvider { Url = url + "api" }),
            c => c.Lookup("tok", "Case 7&8"));

        Assert.Equal("/api/CostDrv/lookup", request.Url.AbsolutePath);
        Assert.Equal("Case 7&8", request.QueryString["searchTerm"]);
    }

    [Fact]
    public async Task A_user_template_goes_whole_in_one_segment_of_its_route()
    {
        var xml = "<grid><col name=\"a/b\" /></grid>";
        var (_, request, _) = await Call(200, "{}", url => new PantheonApiUserTemplateClient(new UrlProvider { Url = url + "api" }),
            c => c.Create("tok", xml));

        var segments = request.RawUrl.Split('/');
        Assert.Equal("/api/UserTemplate/Create", string.Join("/", segments.Take(4)));
        Assert.Equal(xml, Uri.UnescapeDataString(segments.Skip(4).Single()));
    }

    [Fact]
    public async Task Confirming_documents_is_awaited_and_its_refusal_reaches_the_caller()
    {
        var (_, request, body) = await Call(200, "{}", Documents,
            async c => { await c.ConfirmDocuments("tok", new DocumentsConfirmRequest { Ids = new() { "D1" } }); return 0; });
        Assert.Equal("POST /api/Document/ConfirmDocuments", request.HttpMethod + " " + request.Url.AbsolutePath);
        Assert.Contains("\"D1\"", body);

        await Assert.ThrowsAsync<AuthenticationException>(() => Call(401, "{}", Documents,
            async c => { await c.ConfirmDocuments("tok", new DocumentsConfirmRequest()); return 0; }));
    }

    [Fact]
    public async Task Support_is_activated_at_the_ActivateSupport_endpoint()
    {
        var (result, request, _) = await Call(200, "{\"Error\":\"none\"}", url => new SELTATIX.ObvoVo.CloudSupportClient(url + "api"),
            c => c.ActivateSupport(new SELTATIX.ObvoVo.Contracts.ActivateSupportRequest()));

        Assert.Equal("POST /api/ActivateSupport", request.HttpMethod + " " + request.Url.AbsolutePath);
        Assert.Equal("none", result.Error);
    }
}
