/*
 * Feeds a places autocomplete adapter with predictions for the typed text. PerformFiltering runs
 * on the worker thread that Android's Filter uses and blocks there until the adapter's Google API
 * client returns predictions for the typed text, within the adapter's bounds and autocomplete
 * filter. PublishResults runs on the UI thread, puts the results into the adapter's ResultList and
 * notifies the adapter. IsActive gates both steps: when it is false no query is made and the
 * adapter is told its data is invalid.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

using Android.Gms.Common.Apis;
using Android.Gms.Maps.Model;
using Android.Gms.Location.Places;
using Android.Text;
using Android.Text.Style;
using Android.Text.Util;
using Android.Views;
using Android.Widget;
using System.Linq;

using Object = Java.Lang.Object;

namespace TordaRix.Droid.GoogleApis
{
	/// <summary>
	/// A prediction's place id with its text, which ToString returns wherever the item's string
	/// form is displayed.
	/// </summary>
	public class PlaceInfo
	{
		public string PlaceId { get; set; }
		public string Description { get; set; }

		public override string ToString()
		{
			return Description;
		}
	}

	public class PlacesFilter : Filter
	{
		public PlacesAutoCompleteAdapter Adapter { get; set; }
		public bool IsActive { get; set; }

		protected override FilterResults PerformFiltering(Java.Lang.ICharSequence constraint)
		{
			var filterResults = new FilterResults();
			if (IsActive)
			{
				if (constraint != null)
				{
					List<PlaceInfo> places = GetPlacesAutoCompleteAsync(constraint).Result;

					if (places != null)
					{
						// Assign the data to the FilterResults: the adapter's list is replaced on the UI thread, in PublishResults
						filterResults.Values = new Java.Util.ArrayList(places);
						filterResults.Count = places.Count;
					}
				}
			}

			return filterResults;
		}

		protected override void PublishResults(Java.Lang.ICharSequence constraint, FilterResults results)
		{
			if (results?.Values != null)
				Adapter.ResultList = ((Java.Util.ArrayList)results.Values).Cast<PlaceInfo>().ToList();

			// An inactive filter or an empty result invalidates the list instead of refreshing it,
			// and when Values is null the previous ResultList is kept.
			if (IsActive && results != null && results.Count > 0)
				Adapter.NotifyDataSetChanged();
			else
				Adapter.NotifyDataSetInvalidated();
		}

		private async Task<List<PlaceInfo>> GetPlacesAutoCompleteAsync(Java.Lang.ICharSequence constraint)
		{
			IEnumerable<PlaceInfo> list = await Adapter.GoogleApiClient.GetAutocompletePredictionsAsync(constraint.ToString(), Adapter.Bounds, Adapter.AutoCompleteFilter);
			if (list != null)
			{
				return list.ToList();
			}

			// Returns null rather than an empty list when the client gives no predictions, so
			// PerformFiltering leaves Values unset.
			return null;
		}
	}
}
