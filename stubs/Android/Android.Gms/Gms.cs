// Stand-in for Xamarin.GooglePlayServices (Base, Places, Maps): the stand-in device has no route to Google's servers,
// so a client connects locally and Places answers from a small list of places it holds (KnownPlace, which the
// Geocoder stand-in reads too): predictions are the places whose text has a word starting with each word typed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Gms.Common.Apis;

namespace Android.Gms.Common
{
    public class ConnectionResult : Java.Lang.Object
    {
        public const int Success = 0;
        public const int ServiceMissing = 1;
        public const int ServiceVersionUpdateRequired = 2;
        public const int ServiceDisabled = 3;
        public const int NetworkError = 7;

        public ConnectionResult(int statusCode) { ErrorCode = statusCode; }
        public int ErrorCode { get; }
        public bool IsSuccess => ErrorCode == Success;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        /// <summary>
        /// Always Success here; the library checks whether Play services are installed, enabled and
        /// recent enough.
        /// </summary>
        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) =>
            errorCode == ConnectionResult.ServiceMissing || errorCode == ConnectionResult.ServiceVersionUpdateRequired || errorCode == ConnectionResult.ServiceDisabled;

        /// <summary>
        /// requestCode is ignored and the button only closes the dialog; the library's dialog leads
        /// the user to install, update or enable Play services.
        /// </summary>
        public Dialog GetErrorDialog(Activity activity, int errorCode, int requestCode) =>
            new AlertDialog.Builder(activity).SetMessage($"Google Play services are unavailable (error {errorCode}).").SetPositiveButton("OK", null).Create();
    }
}

namespace Android.Gms.Common.Apis
{
    public static class CommonStatusCodes
    {
        public const int Success = 0;
        public const int NetworkError = 7;
    }

    public class Statuses : Java.Lang.Object
    {
        public Statuses(int statusCode) { StatusCode = statusCode; }
        public int StatusCode { get; }
        public bool IsSuccess => StatusCode == CommonStatusCodes.Success;
    }

    public class Api : Java.Lang.Object
    {
        internal Api(string name) { Name = name; }
        internal string Name { get; }
    }

    /// <summary>A result to come; await it.</summary>
    public class PendingResult : Java.Lang.Object
    {
        readonly Task<Java.Lang.Object> _task;
        internal PendingResult(Task<Java.Lang.Object> task) { _task = task; }
        public TaskAwaiter<Java.Lang.Object> GetAwaiter() => _task.GetAwaiter();
    }

    public class GoogleApiClient : Java.Lang.Object
    {
        readonly IConnectionCallbacks _callbacks;

        GoogleApiClient(IConnectionCallbacks callbacks) { _callbacks = callbacks; }

        public bool IsConnected { get; private set; }

        public void Connect()
        {
            if (IsConnected) return;
            IsConnected = true;
            new Handler(Looper.MainLooper).Post(() => _callbacks?.OnConnected(null));
        }

        public void Disconnect() { IsConnected = false; }

        public class Builder : Java.Lang.Object
        {
            readonly IConnectionCallbacks _callbacks;
            /// <summary>
            /// The failure listener is dropped, so OnConnectionFailed is never called; Connect
            /// always succeeds.
            /// </summary>
            public Builder(Context context, IConnectionCallbacks connectedListener, IOnConnectionFailedListener connectionFailedListener) { _callbacks = connectedListener; }
            public Builder AddApi(Api api) => this;
            public GoogleApiClient Build() => new GoogleApiClient(_callbacks);
        }

        public interface IConnectionCallbacks : Android.Runtime.IJavaObject
        {
            void OnConnected(Bundle connectionHint);
            void OnConnectionSuspended(int cause);
        }

        public interface IOnConnectionFailedListener : Android.Runtime.IJavaObject
        {
            void OnConnectionFailed(Android.Gms.Common.ConnectionResult result);
        }
    }
}

namespace Android.Gms.Maps.Model
{
    public class LatLng : Java.Lang.Object
    {
        /// <summary>
        /// Values are kept as given; the library clamps latitude to -90..90 and wraps longitude
        /// into -180..180.
        /// </summary>
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class LatLngBounds : Java.Lang.Object
    {
        /// <summary>
        /// The corners are discarded and no check is made; the library keeps them and throws
        /// IllegalArgumentException when the southwest latitude is above the northeast one.
        /// </summary>
        public LatLngBounds(LatLng southwest, LatLng northeast) { }
    }
}

namespace Android.Gms.Location.Places
{
    using Android.Gms.Maps.Model;

    public class AutocompleteFilter : Java.Lang.Object { }

    public interface IAutocompletePrediction : Android.Runtime.IJavaObject
    {
        string PlaceId { get; }
        string GetFullText(Android.Text.Style.CharacterStyle matchStyle);
    }

    public interface IPlace : Android.Runtime.IJavaObject
    {
        string Id { get; }
        Java.Lang.ICharSequence NameFormatted { get; }
        LatLng LatLng { get; }
    }

    /// <summary>A place the stand-in knows: a prediction ("Name, Locality, Country") and the place it gives.</summary>
    internal sealed class KnownPlace : Java.Lang.Object, IPlace, IAutocompletePrediction
    {
        internal static readonly KnownPlace[] All =
        {
            new KnownPlace("eiffel-tower", "Eiffel Tower", "Paris", "France", 48.8584, 2.2945),
            new KnownPlace("louvre-museum", "Louvre Museum", "Paris", "France", 48.8606, 2.3376),
            new KnownPlace("gare-de-lyon", "Gare de Lyon", "Paris", "France", 48.8443, 2.3744),
            new KnownPlace("place-bellecour", "Place Bellecour", "Lyon", "France", 45.7578, 4.8320),
            new KnownPlace("big-ben", "Big Ben", "London", "United Kingdom", 51.5007, -0.1246),
            new KnownPlace("brandenburg-gate", "Brandenburg Gate", "Berlin", "Germany", 52.5163, 13.3777),
            new KnownPlace("colosseum", "Colosseum", "Rome", "Italy", 41.8902, 12.4922),
        };

        KnownPlace(string id, string name, string locality, string country, double latitude, double longitude)
        {
            Id = id; Name = name; Locality = locality; CountryName = country; LatLng = new LatLng(latitude, longitude);
        }

        public string Id { get; }
        public string PlaceId => Id;
        internal string Name { get; }
        internal string Locality { get; }
        internal string CountryName { get; }
        public LatLng LatLng { get; }
        public Java.Lang.ICharSequence NameFormatted => new Java.Lang.String(Name);
        /// <summary>
        /// matchStyle is ignored and plain text returned; the library applies it to the parts that
        /// match the query.
        /// </summary>
        public string GetFullText(Android.Text.Style.CharacterStyle matchStyle) => Name + ", " + Locality + ", " + CountryName;

        /// <summary>The places whose full text has a word starting with each word of the text (case ignored); none for no word.</summary>
        internal static List<KnownPlace> Find(string text)
        {
            // For "lon bi" the words are lon and bi; only "Big Ben, London, United Kingdom" has a
            // word starting with each, so it alone is returned.
            var words = Regex.Split(text ?? "", @"\W+").Where(w => w != "").ToList();
            return All.Where(p => words.Count > 0 && words.All(w => Regex.IsMatch(p.GetFullText(null), @"\b" + Regex.Escape(w), RegexOptions.IgnoreCase))).ToList();
        }
    }

    public class AutocompletePredictionBuffer : Java.Lang.Object, IEnumerable<IAutocompletePrediction>
    {
        readonly List<IAutocompletePrediction> _items;
        internal AutocompletePredictionBuffer(Statuses status, IEnumerable<IAutocompletePrediction> items) { Status = status; _items = items.ToList(); }
        public Statuses Status { get; }
        public int Count => _items.Count;
        public void Release() { _items.Clear(); }
        public IEnumerator<IAutocompletePrediction> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PlaceBuffer : Java.Lang.Object, IEnumerable<IPlace>
    {
        readonly List<IPlace> _items;
        internal PlaceBuffer(Statuses status, IEnumerable<IPlace> items) { Status = status; _items = items.ToList(); }
        public Statuses Status { get; }
        public int Count => _items.Count;
        public void Release() { _items.Clear(); }
        public IEnumerator<IPlace> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public interface IGeoDataApi : Android.Runtime.IJavaObject
    {
        Task<AutocompletePredictionBuffer> GetAutocompletePredictionsAsync(GoogleApiClient client, string query, LatLngBounds bounds, AutocompleteFilter filter);
        PendingResult GetPlaceById(GoogleApiClient client, params string[] placeIds);
    }

    public static class PlacesClass
    {
        public static readonly Api GEO_DATA_API = new Api("Places.GEO_DATA_API");
        public static IGeoDataApi GeoDataApi { get; } = new LocalGeoDataApi();

        /// <summary>Answers off the UI thread, as the service does; bounds and filter only bias real results, so they are not used.</summary>
        sealed class LocalGeoDataApi : Java.Lang.Object, IGeoDataApi
        {
            public Task<AutocompletePredictionBuffer> GetAutocompletePredictionsAsync(GoogleApiClient client, string query, LatLngBounds bounds, AutocompleteFilter filter) =>
                Task.Run(() => new AutocompletePredictionBuffer(new Statuses(CommonStatusCodes.Success), KnownPlace.Find(query)));

            public PendingResult GetPlaceById(GoogleApiClient client, params string[] placeIds) =>
                new PendingResult(Task.Run<Java.Lang.Object>(() => new PlaceBuffer(new Statuses(CommonStatusCodes.Success), KnownPlace.All.Where(p => placeIds.Contains(p.Id)))));
        }
    }
}
