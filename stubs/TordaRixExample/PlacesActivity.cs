// The example's page: a BackFragmentActivity on a SlidingFrameLayout, holding a place field fragment that handles back.
using System;
using System.Threading.Tasks;
using Android.Animation;
using Android.App;
using Android.Locations;
using Android.OS;
using Android.Views;
using TordaRix.Droid.GoogleApis;
using TordaRix.Droid.Navigation;
using TordaRix.Droid.UI;

namespace TordaRixExample
{
    /// <summary>Slides its page in from the right and shows the place fragment, which gets back first.</summary>
    public class PlacesActivity : BackFragmentActivity
    {
        public SlidingFrameLayout Page { get; private set; }
        public PlaceFragment Places { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Page = new SlidingFrameLayout(this) { Id = View.GenerateViewId() };
            SetContentView(Page);
            Places = new PlaceFragment();
            FragmentManager.BeginTransaction().Add(Page.Id, Places, "places").Commit();
            CurrentOnBackFragment = Places;
        }

        protected override void OnStart()
        {
            base.OnStart();
            var slide = ObjectAnimator.OfFloat(Page, "xFraction", 1f, 0f).SetDuration(300);
            slide.AnimationEnd += (sender, e) => Console.WriteLine($"  page slid in: xFraction {Page.getXFraction()}");
            slide.Start();
        }

        protected override void OnDestroy()
        {
            Console.WriteLine("  PlacesActivity finished");
            base.OnDestroy();
        }
    }

    /// <summary>A place field: typing lists predictions, picking one gives its place; back clears the field first.</summary>
    public class PlaceFragment : PlacesAutoCompleteBaseFragment, IOnBackFragment
    {
        public TintAutoCompleteTextView Field => AddressEditText;
        public PlaceInfo Place => CurrentPlace;

        public bool AutoComplete
        {
            get => IsAutoCompleteActive;
            set => IsAutoCompleteActive = value;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            InitialAddress = "eiffel";
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var field = new TintAutoCompleteTextView(Activity) { Hint = "Place" };
            field.SetDrawables(Android.Resource.Color.Black, 0, 0, 0);
            field.SetDrawableTintList(Android.Resource.Color.White);
            InitTextView(field);
            return field;
        }

        protected override async void PlaceItemClicked(PlaceInfo placeInfo)
        {
            Console.WriteLine($"  picked {placeInfo.PlaceId}: {placeInfo}");
            var place = await GoogleApiClient.GetPlaceAsync(placeInfo);
            Console.WriteLine($"  place {place.Id}: {place.NameFormatted} at {place.LatLng.Latitude}, {place.LatLng.Longitude}");
        }

        public Task<Address> GeocodeAsync(string address) => GeocodeAddressFromStringAsync(address, true);

        public bool OnBackPressed()
        {
            if (string.IsNullOrEmpty(AddressEditText.Text))
            {
                return false;
            }

            CurrentPlace = null;
            AddressEditText.Text = "";
            return true;
        }
    }
}
