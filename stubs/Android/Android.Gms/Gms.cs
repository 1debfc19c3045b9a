// Stand-in for Xamarin.GooglePlayServices (Base, Places, Maps): the stand-in device has Play services but no route
// to Google's servers, so a client connects locally and every Places request fails with a network error.
using System;
using System.Collections;
using System.Collections.Generic;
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
        public bool HasResolution => false;
    }

    public class GoogleApiAvailability : Java.Lang.Object
    {
        public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability();

        public int IsGooglePlayServicesAvailable(Context context) => ConnectionResult.Success;

        public bool IsUserResolvableError(int errorCode) =>
            errorCode == ConnectionResult.ServiceMissing || errorCode == ConnectionResult.ServiceVersionUpdateRequired || errorCode == ConnectionResult.ServiceDisabled;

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
        public LatLng(double latitude, double longitude) { Latitude = latitude; Longitude = longitude; }
        public double Latitude { get; }
        public double Longitude { get; }
    }

    public class LatLngBounds : Java.Lang.Object
    {
        public LatLngBounds(LatLng southwest, LatLng northeast) { Southwest = southwest; Northeast = northeast; }
        public LatLng Southwest { get; }
        public LatLng Northeast { get; }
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
        LatLng LatLng { get; }
    }

    public class AutocompletePredictionBuffer : Java.Lang.Object, IEnumerable<IAutocompletePrediction>
    {
        readonly List<IAutocompletePrediction> _items = new List<IAutocompletePrediction>();
        internal AutocompletePredictionBuffer(Statuses status) { Status = status; }
        public Statuses Status { get; }
        public int Count => _items.Count;
        public void Release() { _items.Clear(); }
        public IEnumerator<IAutocompletePrediction> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PlaceBuffer : Java.Lang.Object, IEnumerable<IPlace>
    {
        readonly List<IPlace> _items = new List<IPlace>();
        internal PlaceBuffer(Statuses status) { Status = status; }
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
        public static IGeoDataApi GeoDataApi { get; } = new OfflineGeoDataApi();

        sealed class OfflineGeoDataApi : Java.Lang.Object, IGeoDataApi
        {
            public Task<AutocompletePredictionBuffer> GetAutocompletePredictionsAsync(GoogleApiClient client, string query, LatLngBounds bounds, AutocompleteFilter filter) =>
                Task.FromResult(new AutocompletePredictionBuffer(new Statuses(CommonStatusCodes.NetworkError)));

            public PendingResult GetPlaceById(GoogleApiClient client, params string[] placeIds) =>
                new PendingResult(Task.FromResult<Java.Lang.Object>(new PlaceBuffer(new Statuses(CommonStatusCodes.NetworkError))));
        }
    }
}
