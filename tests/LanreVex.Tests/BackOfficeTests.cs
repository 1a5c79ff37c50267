using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Claims;
using System.Threading;
using System.Threading.Tasks;
using LanreVex.BackOffice.Authorization;
using LanreVex.WebApi.Contracts;
using LanreVex.WebClient.PantheonApi.Interfaces;
using Xunit;

public class BackOfficeTests
{
    // The user client answers GetUserPermissions with the functions given.
    public class UserClient : DispatchProxy
    {
        public List<PaUserAuthentication> Permissions;
        protected override object Invoke(MethodInfo targetMethod, object[] args) => Task.FromResult(Permissions);
    }

    [Fact]
    public void TimeRecordUpdate_TakesOwnOrOthersFunctionAndItsDaysForChange()
    {
        Thread.CurrentPrincipal = new ClaimsPrincipal(new ClaimsIdentity(new[] { new Claim("BoClaim/EmployeeId", "W1") }));
        var client = DispatchProxy.Create<IPantheonApiUserClient, UserClient>();
        ((UserClient)(object)client).Permissions = new List<PaUserAuthentication>
        {
            new PaUserAuthentication("HRKEDLVCDELCASDEJ;1;1;1;0;3"),
            new PaUserAuthentication("HRKEDELAVCIDELCASDEJ;1;1;0;0;0"),
        };
        var authInfo = new AuthInfo(client, null, null);
        authInfo.SetCredentials("token", 7);

        Assert.True(authInfo.TimeRecordsUpdateRecordInline(DateTime.Today.AddDays(-3), "W1"));
        Assert.False(authInfo.TimeRecordsUpdateRecordInline(DateTime.Today.AddDays(-4), "W1"));
        Assert.False(authInfo.TimeRecordsUpdateRecordInline(DateTime.Today, "W2"));
        Assert.True(authInfo.TimeRecordsAccessOthers());
    }

    // The back office's AutoMapper 8 needs .NET Framework: Mono's C# shell configures the static
    // Mapper as Application_Start does and maps document types onto the lists' view model.
    [Fact]
    public void TheBackOfficesMapper_MapsDocumentTypesWithTheirCodeAsId()
    {
        var bin = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../../017_LanreVexBackOffice/bin/LanreVex.BackOffice/Debug/net48"));
        var script = Path.GetTempFileName();
        File.WriteAllText(script, @"LanreVex.BackOffice.AutoMapperConfiguration.RegisterMappings();
            var docTypes = new[] { new LanreVex.WebApi.Contracts.DocumentType { DocType = ""3000"", Name = ""Invoice"", Warehouse = ""MP"", CanFiscalize = true } };
            foreach (var d in AutoMapper.Mapper.Map<System.Collections.Generic.List<LanreVex.BackOffice.Models.DocTypeViewModel>>(docTypes))
                System.Console.WriteLine(d.Id + ""|"" + d.Name + ""|"" + d.Warehouse + ""|"" + d.CanFiscalize);");
        var shell = new ProcessStartInfo("csharp", $"-r:netstandard -r:AutoMapper.dll -r:LanreVex.BackOffice.dll -r:LanreVex.WebApi.Contracts.dll {script}") { WorkingDirectory = bin, RedirectStandardOutput = true, RedirectStandardError = true };
        shell.Environment["MONO_PATH"] = bin;
        using var run = Process.Start(shell);
        var output = run.StandardOutput.ReadToEnd() + run.StandardError.ReadToEnd();
        run.WaitForExit();

        Assert.Equal("3000|Invoice|MP|True", output.Trim());
    }

    // The Moldovan invoice print shows where the issuer is: from the issuer's own fields, whether
    // or not the move has a third party, and empty when there is no issuer.
    [Fact]
    public void TheBackOfficesMapper_TakesTheIssuerLocationFromTheIssuer()
    {
        var bin = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../../../017_LanreVexBackOffice/bin/LanreVex.BackOffice/Debug/net48"));
        var script = Path.GetTempFileName();
        File.WriteAllText(script, @"LanreVex.BackOffice.AutoMapperConfiguration.RegisterMappings();
            var links = new System.Collections.Generic.List<LanreVex.WebApi.Contracts.PaLinkMoveMove>();
            var issuerOnly = new LanreVex.WebApi.Contracts.PaMove { Issuer = new LanreVex.WebApi.Contracts.PaSubject { Address = "" Main 1 "", ZipCode = ""2000"" }, PaLinkAcKeyMove = links, PaLinkAcKeyLnkMove = links };
            var thirdPartyOnly = new LanreVex.WebApi.Contracts.PaMove { ThirdParty = new LanreVex.WebApi.Contracts.PaSubject { Address = ""Elsewhere 2"" }, PaLinkAcKeyMove = links, PaLinkAcKeyLnkMove = links };
            System.Console.WriteLine(AutoMapper.Mapper.Map<LanreVex.BackOffice.Models.PaMoveMoldova>(issuerOnly).IssuerLocation + ""|"" + AutoMapper.Mapper.Map<LanreVex.BackOffice.Models.PaMoveMoldova>(thirdPartyOnly).IssuerLocation);");
        var shell = new ProcessStartInfo("csharp", $"-r:netstandard -r:AutoMapper.dll -r:LanreVex.BackOffice.dll -r:LanreVex.WebApi.Contracts.dll {script}") { WorkingDirectory = bin, RedirectStandardOutput = true, RedirectStandardError = true };
        shell.Environment["MONO_PATH"] = bin;
        using var run = Process.Start(shell);
        var output = run.StandardOutput.ReadToEnd() + run.StandardError.ReadToEnd();
        run.WaitForExit();

        Assert.Equal("Main 1, 2000, /|", output.Trim());
    }
}
