/*
 * Three MVC authorization filters gate actions by a comma-separated Roles list and, for users who
 * have granules, by a comma-separated Granules list, fetching IAuthInfo from the dependency
 * resolver on each use. AuthorizeCore runs the granule check first and then defers to the base
 * authentication and role check. When that fails, HandleUnauthorizedRequest picks the response: a
 * "Session timed out" 401 for requests off the site root, or a NoPermissions view when the user is
 * authenticated but lacks granules or roles. One subclass presets roles and a granule, and the POA
 * variant redirects to its own login page instead.
 */
using LanreVex.BackOffice.Authorization;
using System.Linq;
using System.Web.Mvc;

namespace LanreVex.BackOffice.Attributes
{
    public class RedirectAuthorizeAttribute : AuthorizeAttribute
    {
        public string Granules { get; set; }
        public bool AllowAnyGranule { get; set; }
        /// <summary>
        /// Re-resolved from DependencyResolver.Current on every access rather than held as one
        /// instance.
        /// </summary>
        IAuthInfo _authInfo => DependencyResolver.Current.GetService<IAuthInfo>();

        protected override bool AuthorizeCore(System.Web.HttpContextBase httpContext)
        {
            // The login page must stay reachable. The match is exact after lower-casing, so a path
            // such as "/account/login/" is not exempt.
            if (httpContext.Request.Path.ToLower() == "/account/login")
            {
                return true;
            }

            if (IsGranulesAuthInvalid())
            {
                return false;
            }
            
            // Base checks that the user is authenticated and, where set, the Users and Roles
            // restrictions.
            return base.AuthorizeCore(httpContext);
        }

        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            if (!filterContext.HttpContext.User.Identity.IsAuthenticated)
            {
                base.HandleUnauthorizedRequest(filterContext);
                // The base result is replaced for every path except "/", so only the root keeps
                // the base behaviour.
                if (filterContext.RequestContext.HttpContext.Request.Path != "/")
                {
                    filterContext.Result = new HttpUnauthorizedResult("Session timed out");
                }
            }
            else
            {
                //
                // 1. Authorisation by granule
                //
                if (IsGranulesAuthInvalid())
                {
                    filterContext.Result = new ViewResult { ViewName = "~/Views/Account/NoPermissions.cshtml" };
                }
                //
                // 2. Authorisation by role
                //
                else if (!Roles.Split(',').Any(a => _authInfo.HasRole(a)))
                {
                    // The user is authenticated and passes granules, but holds none of the Roles
                    // entries; Roles goes to ViewBag so the view can show what is required.
                    var viewResult = new ViewResult { ViewName = "~/Views/Account/NoPermissions.cshtml" };
                    viewResult.ViewBag.Permissions = Roles;
                    filterContext.Result = viewResult;
                }
                else
                {
                    // The user is authenticated and has a role yet was still rejected, for example
                    // by a Users restriction, so the same 401 handling as for anonymous users
                    // applies.
                    base.HandleUnauthorizedRequest(filterContext);
                    if (filterContext.RequestContext.HttpContext.Request.Path != "/")
                    {
                        filterContext.Result = new HttpUnauthorizedResult("Session timed out");
                    }
                }
            }
        }

        /// <summary>
        /// Users with no granules never fail here. For example, a user holding only "GR_RD" against
        /// Granules="GR_WR" fails, while AllowAnyGranule or any single match passes.
        /// </summary>
        private bool IsGranulesAuthInvalid()
        {
            return _authInfo.HasGranules() == true
                   && !AllowAnyGranule
                    && (string.IsNullOrEmpty(Granules) || !Granules.Split(',').Any(a => _authInfo.HasGranule(a)))
                   ; 
        }
    }
    /// <summary>
    /// Role-only variant with no granule check; missing roles render the NoPermissionsTab view
    /// instead.
    /// </summary>
    public class RedirectTabAuthorizeAttribute : AuthorizeAttribute
    {
        IAuthInfo _authInfo => DependencyResolver.Current.GetService<IAuthInfo>();
        
        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            // Silent login option ("remember me")

            // if Home page and anonymous request it might be result of previously logout
            //   check if there is option for silent login
            if (filterContext.RequestContext.HttpContext.Request.Path == "/" &&
                filterContext.Controller is Controllers.AccountController)
            {
                // Leaving Result unset lets the action run even though authorization failed, so
                // AccountController can try a silent login at the root.
                return;
            }

            if (!filterContext.HttpContext.User.Identity.IsAuthenticated)
            {
                base.HandleUnauthorizedRequest(filterContext);
                if (filterContext.RequestContext.HttpContext.Request.Path != "/")
                {
                    filterContext.Result = new HttpUnauthorizedResult("Session timed out");
                }
            }
            else if (!Roles.Split(',').Any(a => _authInfo.HasRole(a)))
            {
                var viewResult = new ViewResult { ViewName = "~/Views/Account/NoPermissionsTab.cshtml" };
                viewResult.ViewBag.Permissions = Roles;
                filterContext.Result = viewResult;
            }
            else 
            {
                base.HandleUnauthorizedRequest(filterContext);
                if (filterContext.RequestContext.HttpContext.Request.Path != "/")
                {
                    filterContext.Result = new HttpUnauthorizedResult("Session timed out");
                }
            }
        }
    }
    public class RedirectPersonalMapAttribute : RedirectAuthorizeAttribute
    {
        public RedirectPersonalMapAttribute()
        {
            // Holding any one of these roles passes the role check; users who have granules also
            // need GR_WR.
            Roles = "HRKE,HRKEDELAVCI,HRKEDELAVCISS,HRKEDELAVCIPODATKIO,HRKEDLVCPODATKIO,HRKEDELAVCIPODATKIOOSNOVNI,HRKEDLVCPODATKIOOSNOVNI,HRKEDELAVCIPODATKIODELMESTO,HRKEDLVCPODATKIODELMESTO,HRKEDELAVCIPODATKIOPLACEPARAM,HRKEDLVCPODATKIOPLACEPARAM";
            Granules = "GR_WR";
        }
    }
    /// <summary>
    /// The granule check applies only to users who have granules. A failure off the root redirects
    /// to PoaLogin, passing applicationName from Request.Params; if that parameter is absent it is
    /// sent as an empty value.
    /// </summary>
    public class PoaRedirectAuthorizeAttribute : AuthorizeAttribute
    {
        public string Granules { get; set; }
        IAuthInfo _authInfo => DependencyResolver.Current.GetService<IAuthInfo>();

        protected override bool AuthorizeCore(System.Web.HttpContextBase httpContext)
        {
            if (_authInfo.HasGranules())
            {
                if (string.IsNullOrEmpty(Granules) || !Granules.Split(',').Any(a => _authInfo.HasGranule(a)))
                {
                    return false;
                }
            }

            return base.AuthorizeCore(httpContext);
        }

        protected override void HandleUnauthorizedRequest(AuthorizationContext filterContext)
        {
            base.HandleUnauthorizedRequest(filterContext);
            var applicationName = filterContext.RequestContext.HttpContext.Request.Params.Get("applicationName");
            if (filterContext.RequestContext.HttpContext.Request.Path != "/")
            {
                filterContext.Result = new RedirectResult("/PoaLogin/Login?applicationName="+ applicationName);
            }
        }
    }

}
