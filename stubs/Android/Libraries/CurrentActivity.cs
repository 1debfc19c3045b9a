// Stand-in for Plugin.CurrentActivity: the activity in front (the top of the stand-in's activity stack).
using System.Linq;
using Android.App;
using Android.Content;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        Context AppContext { get; }
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new CurrentActivityImplementation();

        sealed class CurrentActivityImplementation : ICurrentActivity
        {
            Activity _activity;

            /// <summary>The activity set last, else the one in front.</summary>
            public Activity Activity
            {
                get => _activity != null && !_activity.IsDestroyed ? _activity : ActivityThread.Activities.LastOrDefault();
                set => _activity = value;
            }

            public Context AppContext => Application.Context;
        }
    }
}
