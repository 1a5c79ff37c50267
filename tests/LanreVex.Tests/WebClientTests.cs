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
    static async Task<(T Result, HttpListenerRequest Request, string Body)> Call<T>(int status, string json, Func<PantheonApiVehiclesClient, Task<T>> call)
    {
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        var port = ((IPEndPoint)tcp.LocalEndpoint).Port;
        tcp.Stop();
        using var listener = new HttpListener();
        listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        listener.Start();
        var client = new PantheonApiVehiclesClient(new UrlProvider { Url = $"http://127.0.0.1:{port}/api" });
        var result = call(client);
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
}
