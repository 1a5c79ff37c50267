// Stand-in for ASP.NET's task-friendly synchronization context (aspnet:UseTaskFriendlySynchronizationContext),
// which Mono's System.Web does not have: without it the code after an await in an async action runs
// with no HttpContext.Current, and MVC finds no view for its result. The module puts the context on
// the request before its handler runs (registered in Web.config, system.web/httpModules).
using System.Threading;
using System.Threading.Tasks;

namespace System.Web
{
    /// <summary>Runs the request's continuations one after another, with its HttpContext current.</summary>
    public class AspNetSynchronizationContext : SynchronizationContext
    {
        private readonly HttpContext _context;
        private readonly object _lock = new object();
        private Task _last = Task.CompletedTask;

        public AspNetSynchronizationContext(HttpContext context)
        {
            _context = context;
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_lock)
            {
                _last = _last.ContinueWith(_ => Send(d, state), TaskScheduler.Default);
            }
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            HttpContext previousContext = HttpContext.Current;
            SynchronizationContext previous = Current;
            HttpContext.Current = _context;
            SetSynchronizationContext(this);
            try
            {
                d(state);
            }
            finally
            {
                HttpContext.Current = previousContext;
                SetSynchronizationContext(previous);
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }
    }

    public class AspNetSynchronizationContextModule : IHttpModule
    {
        public void Init(HttpApplication application)
        {
            application.PreRequestHandlerExecute += (sender, e) =>
                SynchronizationContext.SetSynchronizationContext(new AspNetSynchronizationContext(((HttpApplication)sender).Context));
        }

        public void Dispose()
        {
        }
    }
}
