using System;
using System.Collections.Generic;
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
}
