using System.Web.Mvc;
using System.Web.WebPages;
using LanreVex.BackOffice.Authorization;
using Unity;

namespace LanreVex.BackOffice.Pages
{
    /// <summary>
    /// Base page for Razor views that need the caller's auth info; Unity fills _authInfo by
    /// property injection.
    /// </summary>
    public class AuthPage<TModel> : WebViewPage<TModel>
    {
        [Dependency]
        public IAuthInfo _authInfo { get; set; }

        /// <summary>
        /// A layout page is made by the view that renders it, not by the container, so Unity fills
        /// its properties here.
        /// </summary>
        protected override void ConfigurePage(WebPageBase parentPage)
        {
            base.ConfigurePage(parentPage);
            UnityConfig.Container.BuildUp(GetType(), this);
        }

        /// <summary>
        /// Execute is left empty here; Razor-compiled views supply their own Execute body.
        /// </summary>
        public override void Execute()
        {
        }
    }
}
