using System.Web.Mvc;
using Unity.AspNet.Mvc;

[assembly: System.Web.PreApplicationStartMethod(typeof(LanreVex.BackOffice.App_Start.UnityMvcActivator), nameof(LanreVex.BackOffice.App_Start.UnityMvcActivator.Start))]

namespace LanreVex.BackOffice.App_Start
{
    /// <summary>
    /// Hands MVC the Unity container before the application starts, so controllers get their
    /// services through their constructors.
    /// </summary>
    public static class UnityMvcActivator
    {
        public static void Start()
        {
            DependencyResolver.SetResolver(new UnityDependencyResolver(UnityConfig.Container));
        }
    }
}
