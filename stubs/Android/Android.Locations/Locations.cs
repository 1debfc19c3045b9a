// Stand-in for android.location: Location values; Geocoder resolves names and positions over the places the Play
// services stand-in holds (KnownPlace).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Gms.Location.Places;

namespace Android.Locations
{
    public class Location : Java.Lang.Object
    {
        public Location(string provider) { Provider = provider; }
        public string Provider { get; }
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public long Time { get; set; }
        public long ElapsedRealtimeNanos { get; set; }
    }

    public class Address : Java.Lang.Object
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public string FeatureName { get; set; }
        public string Locality { get; set; }
        public string CountryName { get; set; }
    }

    public class Geocoder : Java.Lang.Object
    {
        public Geocoder(Context context) { }

        /// <summary>The known places within a degree of the position, nearest first.</summary>
        public Task<IList<Address>> GetFromLocationAsync(double latitude, double longitude, int maxResults)
        {
            double Distance(KnownPlace p) => Math.Sqrt(Math.Pow(p.LatLng.Latitude - latitude, 2) + Math.Pow(p.LatLng.Longitude - longitude, 2));
            return Addresses(KnownPlace.All.Where(p => Distance(p) <= 1).OrderBy(Distance), maxResults);
        }

        /// <summary>The known places whose text has a word starting with each word of the name.</summary>
        public Task<IList<Address>> GetFromLocationNameAsync(string locationName, int maxResults) => Addresses(KnownPlace.Find(locationName), maxResults);

        static Task<IList<Address>> Addresses(IEnumerable<KnownPlace> places, int maxResults) => Task.Run<IList<Address>>(() => places.Take(maxResults)
            .Select(p => new Address { FeatureName = p.Name, Locality = p.Locality, CountryName = p.CountryName, Latitude = p.LatLng.Latitude, Longitude = p.LatLng.Longitude }).ToList());
    }
}
