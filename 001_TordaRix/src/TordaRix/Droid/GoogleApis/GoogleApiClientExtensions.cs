/*
 * Wraps Google Places calls on a GoogleApiClient as tasks. Autocomplete predictions are copied
 * into PlaceInfo items, and each item's PlaceId can later be resolved to full places through
 * GetPlacesAsync or GetPlaceAsync.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.Gms.Common.Apis;
using Android.Gms.Maps.Model;
using Android.Gms.Location.Places;

namespace TordaRix.Droid.GoogleApis
{
	public static class GoogleApiClientExtensions
	{
		public static async Task<IEnumerable<PlaceInfo>> GetAutocompletePredictionsAsync(this GoogleApiClient client, string text, LatLngBounds bounds = null, AutocompleteFilter filter = null)
		{
			if (client.IsConnected)
			{
				AutocompletePredictionBuffer autoCompletePredictions = await PlacesClass.GeoDataApi.GetAutocompletePredictionsAsync(client, text, bounds, filter);

				// A failed status returns null, while a disconnected client returns an empty list,
				// so callers must handle both.
				if (!autoCompletePredictions.Status.IsSuccess)
				{
					autoCompletePredictions.Release();
					return null;
				}

				// The entries are copied out and materialized with ToList before Release, so the
				// returned list never reads the released buffer.
				List<PlaceInfo> list = autoCompletePredictions.Select(p => new PlaceInfo { PlaceId = p.PlaceId, Description = p.GetFullText(null) }).ToList();


				autoCompletePredictions.Release();
				return list;
			}
			else
			{
				return new List<PlaceInfo>() { };
			}
		}


		public static async Task<IList<IPlace>> GetPlacesAsync(this GoogleApiClient client, PlaceInfo placeInfo)
		{
			if (placeInfo != null)
			{
				var result = await PlacesClass.GeoDataApi.GetPlaceById(client, placeInfo.PlaceId);
				var places = result as PlaceBuffer;

				return places.ToList();
			}

			return null;
		}

		public static async Task<IPlace> GetPlaceAsync(this GoogleApiClient client, PlaceInfo placeInfo)
		{
			// The null-conditional turns a null list from a null placeInfo into null; an empty
			// buffer also gives null through FirstOrDefault.
			return (await client.GetPlacesAsync(placeInfo))?.FirstOrDefault();
		}
	}
	
}
