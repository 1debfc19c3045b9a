/*
 * Checks TordaRix's Places autocomplete from typing to place. A connected GoogleApiClient feeds
 * PlacesAutoCompleteAdapter, which fills the popup of a TintAutoCompleteTextView. A row picked
 * there is turned into a place by GetPlaceAsync. The text and the selection are set through the
 * main looper, while the test polls for the popup and awaits the click.
 */
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Gms.Common.Apis;
using Android.Gms.Location.Places;
using Android.OS;
using TordaRix.Droid.GoogleApis;
using TordaRix.Droid.UI;
using Xunit;

namespace SweetApp.Tests
{
    /// <summary>TordaRix's Places autocomplete on the Android stand-in, wired as PlacesAutoCompleteBaseFragment wires it.</summary>
    public class PlacesAutoCompleteTests
    {
        [Fact]
        public async Task TypingListsThePredictionsAndPickingOneGivesItsPlace()
        {
            TestDataFolder.Ensure();
            var context = new Application();
            var client = new GoogleApiClient.Builder(context, null, null).AddApi(PlacesClass.GEO_DATA_API).Build();
            client.Connect();
            var adapter = new PlacesAutoCompleteAdapter(context, client, null, null);
            ((PlacesFilter)adapter.Filter).IsActive = true;
            // A threshold of 3 lets the four letters of "lyon" start the filtering.
            var field = new TintAutoCompleteTextView(context) { Threshold = 3, Adapter = adapter };
            var picked = new TaskCompletionSource<PlaceInfo>();
            // The click hands over the adapter's PlaceInfo at the clicked position, which the test
            // then awaits.
            field.ItemClick += (sender, e) => picked.SetResult(adapter[e.Position]);

            new Handler(Looper.MainLooper).Post(() => field.Text = "lyon");
            // Polls up to 250 times at 20 ms, about five seconds, until the popup shows.
            for (int i = 0; i < 250 && !field.IsPopupShowing; i++) await Task.Delay(20);
            Assert.Equal(new[] { "Gare de Lyon, Paris, France", "Place Bellecour, Lyon, France" }, Enumerable.Range(0, adapter.Count).Select(i => adapter[i].Description));

            // Selecting row 1 and completing it fires ItemClick for the second prediction.
            new Handler(Looper.MainLooper).Post(() => { field.ListSelection = 1; field.PerformCompletion(); });
            // The picked PlaceInfo is passed back to the client to fetch the full place.
            var place = await client.GetPlaceAsync(await picked.Task);

            Assert.Equal("place-bellecour", place.Id);
            Assert.Equal(45.7578, place.LatLng.Latitude);
        }
    }
}
