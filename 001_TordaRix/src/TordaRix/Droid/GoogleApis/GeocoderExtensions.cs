/*
 * Turns a device Location or a PlaceInfo into at most one Android Address. It asks the Geocoder
 * for a single result, either by coordinates or by the place's description text. A null input
 * returns null without calling the Geocoder.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.Locations;

namespace TordaRix.Droid.GoogleApis
{
	public static class GeocoderExtensions
	{
		public static async Task<Address> GetFromLocationAsync(this Geocoder geocoder, Location location)
		{
			if (location == null)
			{
				return null;
			}

			IList<Address> addresses = await geocoder.GetFromLocationAsync(location.Latitude, location.Longitude, 1);
			return addresses.FirstOrDefault();
		}

		public static async Task<Address> GetFromPlaceInfoAsync(this Geocoder geocoder, PlaceInfo placeInfo)
		{
			if (placeInfo == null)
			{
				return null;
			}

			IList<Address> addresses = await geocoder.GetFromLocationNameAsync(placeInfo.Description, 1);
			return addresses.FirstOrDefault();
		}
	}
}
