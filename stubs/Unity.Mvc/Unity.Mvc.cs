// Stand-in for the Unity.Mvc package, which is not served here: only the members
// LanreVex.BackOffice calls (per-request lifetime and the MVC dependency resolver).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using Unity.Lifetime;

namespace Unity.AspNet.Mvc
{
    /// <summary>Keeps one instance per HTTP request, in the request's Items.</summary>
    public class PerRequestLifetimeManager : LifetimeManager, ITypeLifetimeManager, IFactoryLifetimeManager
    {
        private readonly object _key = new object();

        public override object GetValue(ILifetimeContainer container = null)
        {
            return HttpContext.Current?.Items[_key] ?? NoValue;
        }

        public override void SetValue(object newValue, ILifetimeContainer container = null)
        {
            HttpContext.Current.Items[_key] = newValue;
        }

        public override void RemoveValue(ILifetimeContainer container = null)
        {
            HttpContext.Current?.Items.Remove(_key);
        }

        protected override LifetimeManager OnCreateLifetimeManager()
        {
            return new PerRequestLifetimeManager();
        }
    }

    /// <summary>Resolves MVC's services and controllers from the Unity container.</summary>
    public class UnityDependencyResolver : IDependencyResolver
    {
        private readonly IUnityContainer _container;

        public UnityDependencyResolver(IUnityContainer container)
        {
            _container = container;
        }

        public object GetService(Type serviceType)
        {
            if (!serviceType.IsClass && !_container.IsRegistered(serviceType))
                return null;
            try
            {
                return _container.Resolve(serviceType);
            }
            catch (ResolutionFailedException)
            {
                return null;
            }
        }

        public IEnumerable<object> GetServices(Type serviceType)
        {
            return _container.ResolveAll(serviceType).ToList();
        }
    }
}
