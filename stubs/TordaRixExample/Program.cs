// The TordaRix example: plays a script on PlacesActivity (type, pick, geocode, locate, back) and TordaRix's unused extensions; prints what happens.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Locations;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Widget;
using Java.Lang;
using TordaRix.Droid;
using TordaRix.Droid.GoogleApis;
using TordaRixExample;

CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
AndroidEnvironment.UnhandledExceptionRaiser += (sender, e) => Console.WriteLine("  !! " + e.Exception.GetType().Name + ": " + e.Exception.Message);
PlacesActivity activity = null;
PlaceFragment places = null;

Console.WriteLine("TordaRix example on the Android stand-in");
Step("start PlacesActivity", () => Application.Context.StartActivity(new Intent(Application.Context, typeof(PlacesActivity))), () =>
{
    activity = (PlacesActivity)ActivityThread.Activities.Last();
    places = activity.Places;
    Field();
});
Step("type lyon", () => places.Field.Text = "lyon", Predictions);
Step("pick #1", () => { places.Field.ListSelection = 1; places.Field.PerformCompletion(); }, Field);
Step("autocomplete off, type paris", () => { places.AutoComplete = false; places.Field.Text = "paris"; }, Predictions);
Step("autocomplete on, type big", () => { places.AutoComplete = true; places.Field.Text = "big"; }, Predictions);
Step("geocode louvre paris", async () =>
{
    var address = await places.GeocodeAsync("louvre paris");
    Console.WriteLine($"  address: {address.FeatureName}, {address.Locality}, {address.CountryName} at {address.Latitude}, {address.Longitude}; place {places.Place?.PlaceId}");
});
Step("locate 41.89, 12.49 (a fix 90 s old)", async () =>
{
    var location = new Location("gps") { Latitude = 41.89, Longitude = 12.49, ElapsedRealtimeNanos = SystemClock.ElapsedRealtimeNanos() - 90_000_000_000L };
    Console.WriteLine($"  fix age: {location.AgeSeconds()} s, {location.AgeMinutes()} min");
    using (var geocoder = new Geocoder(activity))
    {
        var address = await geocoder.GetFromLocationAsync(location);
        Console.WriteLine($"  address: {address?.FeatureName}, {address?.Locality}, {address?.CountryName}");
    }
});
Step("extension methods", Extensions);
Step("back", () => activity.OnBackPressed(), Front);
Step("back", () => activity.OnBackPressed(), Front);

void Field() => Console.WriteLine($"  field \"{places.Field.Text}\" (tint {places.Field.CompoundDrawableTintList?.DefaultColor}), place {places.Place?.PlaceId ?? "none"}");

void Predictions()
{
    var adapter = places.Field.Adapter;
    Console.WriteLine($"  predictions shown by {adapter.GetType().Name}: {(places.Field.IsPopupShowing ? adapter.Count : 0)}");
    for (int i = 0; places.Field.IsPopupShowing && i < adapter.Count; i++)
        Console.WriteLine($"    #{i} {((TextView)adapter.GetView(i, null, places.Field.Parent as ViewGroup).FindViewById(Android.Resource.Id.Text1)).Text}");
}

void Front()
{
    var front = ActivityThread.Activities.LastOrDefault();
    Console.WriteLine(front == null ? "  (no activity: the example is closed)" : $"  on {front.GetType().Name}");
    if (front != null) Field();
}

void Extensions()
{
    var box = new View(activity) { LayoutParameters = new ViewGroup.LayoutParams(101, 51) };
    activity.Page.AddView(box);
    Console.WriteLine($"  IndexInParent: {box.IndexInParent()}");
    box.SetPadding(4);
    box.SetPadding(8, 2);
    box.AddPadding(1, 1, 1, 1);
    Console.WriteLine($"  padding 8,2 plus 1: {box.PaddingLeft} {box.PaddingTop} {box.PaddingRight} {box.PaddingBottom}");
    box.UpdateTopPaddingBelowStatusBar(activity);
    Console.WriteLine($"  below the status bar ({activity.GetStatusBarHeight()} px): top padding {box.PaddingTop}");
    box.SetCenter(new PointF(200, 300));
    Console.WriteLine($"  centre set to 200,300 (101x51 view): left {box.GetX()}, centre {box.GetCenter().X},{box.GetCenter().Y}");
    box.SetCenter(500, 600);
    Console.WriteLine($"  centre set to 500,600: left {box.GetX()}, centre {box.GetCenterX()},{box.GetCenterY()}");
    activity.Page.setYFraction(0.25f);
    Console.WriteLine($"  page yFraction 0.25: y {activity.Page.GetY()}, yFraction {activity.Page.getYFraction()}");
    activity.Page.setYFraction(0f);

    var metrics = new DisplayMetrics();
    activity.GetSystemService<IWindowManager>(Context.WindowService).DefaultDisplay.GetMetrics(metrics);
    Console.WriteLine($"  window manager display: {metrics.WidthPixels}x{metrics.HeightPixels}");
    var drawable = activity.Resources.GetDrawableForDensityCompat(Android.Resource.Color.Black, 480, activity.Theme);
    var tinted = drawable.TintCompat(ColorStateList.ValueOf(Color.White));
    Console.WriteLine($"  drawable {((ColorDrawable)drawable).Color} tinted {tinted.TintList.DefaultColor}");
    var item = new IconMenuItem(new ColorDrawable(Color.Black));
    item.TintIcon(Android.Resource.Color.White, activity);
    Console.WriteLine($"  menu icon tint: {item.Icon.TintList.DefaultColor}");

    var paint = new Paint();
    paint.SetTypeface(Typeface.DefaultBold);
    paint.ApplyCustomTypeface(Typeface.Create("serif", TypefaceStyle.Italic));
    Console.WriteLine($"  paint {paint.Typeface} {paint.Typeface.Style}: fake bold {paint.FakeBoldText}, skew {paint.TextSkewX}");
    var png = new byte[24];
    new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10, 0, 0, 0, 13, (byte)'I', (byte)'H', (byte)'D', (byte)'R', 0, 0, 2, 88, 0, 0, 1, 144 }.CopyTo(png, 0);
    var bitmap = BitmapFactory.DecodeByteArray(png, 0, png.Length);
    var resized = bitmap.GetResizedBitmap(300);
    Console.WriteLine($"  bitmap {bitmap.Width}x{bitmap.Height}: {bitmap.GetByteCountCompat()} bytes; resized to 300: {resized.Width}x{resized.Height}");

    var underline = new UnderlineSpan();
    var sweet = new SpannableString("a sweet");
    sweet.SetSpan(underline, SpanTypes.ExclusiveExclusive);
    var spans = SpannableStringExtensions.CreateFromSpans("TordaRix", SpanTypes.ExclusiveExclusive, new UnderlineSpan(), new ForegroundColorSpan(Color.White));
    Console.WriteLine($"  span over \"{sweet}\": {sweet.GetSpanStart(underline)}..{sweet.GetSpanEnd(underline)}; \"{spans}\" has {spans.GetSpans(0, spans.Length(), null).Length} spans");
}

/// <summary>Does the action on the UI thread, waits until the app settles, then prints with after (on the UI thread).</summary>
static void Step(string command, Action action, Action after = null)
{
    Console.WriteLine("> " + command);
    Ui(action);
    Settle();
    if (after != null)
    {
        Ui(after);
    }
}

static void Ui(Action action)
{
    var done = new TaskCompletionSource();
    new Handler(Looper.MainLooper).Post(() =>
    {
        try { action(); done.SetResult(); }
        catch (System.Exception e) { done.SetException(e); }
    });
    done.Task.Wait();
}

/// <summary>Waits until the UI thread has nothing due within a second and no pool thread works, for 100 ms.</summary>
static void Settle()
{
    for (int quiet = 0; quiet < 5;)
    {
        Thread.Sleep(20);
        ThreadPool.GetAvailableThreads(out var free, out var freePorts);
        ThreadPool.GetMaxThreads(out var max, out var maxPorts);
        var due = Looper.MainLooper.Queue.NextDueIn;
        quiet = Looper.MainLooper.Queue.IsIdle && (due < 0 || due > 1000) && ThreadPool.PendingWorkItemCount == 0 && max == free ? quiet + 1 : 0;
    }
}

/// <summary>A menu item with an icon, as a menu gives it.</summary>
class IconMenuItem : Java.Lang.Object, IMenuItem
{
    public IconMenuItem(Drawable icon) { Icon = icon; }
    public int ItemId => 1;
    public Drawable Icon { get; private set; }
    public IMenuItem SetIcon(Drawable icon) { Icon = icon; return this; }
}
