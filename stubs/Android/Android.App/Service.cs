// Stand-in for android.app.Service: created and started on the UI thread by Context.StartService.
using Android.Content;
using Android.OS;

namespace Android.App
{
    public enum StartCommandResult { StickyCompatibility = 0, Sticky = 1, NotSticky = 2, RedeliverIntent = 3 }

    public abstract class Service : ContextWrapper
    {
        protected Service() : base(null) { }
        public virtual StartCommandResult OnStartCommand(Intent intent, int flags, int startId) => StartCommandResult.Sticky;
    }
}
