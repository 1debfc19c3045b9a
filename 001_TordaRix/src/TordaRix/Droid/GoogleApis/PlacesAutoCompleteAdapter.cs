/*
 * A list adapter that shows PlaceInfo results in an autocomplete view, with each result's
 * Description in the platform's one-line list row. It keeps the Google API client, bounds and
 * autocomplete filter for the PlacesFilter it creates, and it passes itself to that filter as
 * Adapter. Count and the indexer read ResultList, so they reflect whatever that list holds when
 * they are called.
 */
using Android.Content;
using Android.Gms.Common.Apis;
using Android.Gms.Location.Places;
using Android.Gms.Maps.Model;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System.Collections.Generic;
using Stream = System.IO.Stream;

namespace TordaRix.Droid.GoogleApis
{
    public class PlacesAutoCompleteAdapter : BaseAdapter<PlaceInfo>, IFilterable
    {
        private PlacesFilter _filter;

        internal Context Context { get; set; }

        internal GoogleApiClient GoogleApiClient { get; set; }

        internal LatLngBounds Bounds { get; set; }

        internal AutocompleteFilter AutoCompleteFilter { get; set; }

        internal List<PlaceInfo> ResultList { get; set; }

        public PlacesAutoCompleteAdapter(Context context, GoogleApiClient googleApiClient, LatLngBounds bounds, AutocompleteFilter filter)
        {
            ResultList = new List<PlaceInfo>();
            Context = context;
            GoogleApiClient = googleApiClient;
            Bounds = bounds;
            AutoCompleteFilter = filter;
        }

        public Filter Filter
        {
            get
            {
                // Built on first access and reused afterwards, so every caller gets the same
                // filter bound to this adapter.
                if (_filter == null)
                    _filter = new PlacesFilter
                    {
                        Adapter = this
                    };
                return _filter;
            }
        }

        /// <summary>
        /// The id is the position itself, so ids change when ResultList is reordered.
        /// </summary>
        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get
            {
                return ResultList.Count;
            }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Reuses the recycled row when one is passed in. Otherwise it inflates the built-in
            // single-line layout, whose text view has the id Text1.
            View row = convertView ?? LayoutInflater.From(Context).Inflate(Android.Resource.Layout.SimpleListItem1, parent, false);

            ((TextView)row.FindViewById(Android.Resource.Id.Text1)).Text = this[position].Description;

            return row;
        }

        public override PlaceInfo this[int position]
        {
            get
            {
                // A position outside ResultList throws, as List indexing does.
                return ResultList[position];
            }
        }
    }
}
