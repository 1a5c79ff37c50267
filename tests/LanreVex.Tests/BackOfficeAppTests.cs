using System.Collections.Generic;
using System.Reflection;
using System.Security.Claims;
using System.Threading;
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
}
