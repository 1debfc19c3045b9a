/*
 * Base for fragments that let the user pick an address from Google Places autocomplete suggestions
 * in a TintAutoCompleteTextView. OnCreate builds the API client and both adapters, OnStart
 * connects the client and OnStop disconnects it, and each successful connection prefills the text
 * box from InitialAddress. Subclasses pass their view to InitTextView and receive chosen places
 * through PlaceItemClicked. CurrentPlace holds the last chosen or geocoded place, and
 * ResetTextViewContent makes the shown text match that place's description or clears it.
 * IsAutoCompleteActive switches the view between the real adapter and one that is always empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Gms.Common.Apis;
using Android.Gms.Location.Places;
using Android.Locations;
using Android.OS;
using Android.Text.Style;
using Android.Util;
using Android.Widget;
using Android.Views;
using Android.Views.InputMethods;

using Object = Java.Lang.Object;
using AndroidApp = Android.App.Application;

using TordaRix.Droid.UI;
using Android.Gms.Common;

namespace TordaRix.Droid.GoogleApis
{
	public abstract class PlacesAutoCompleteBaseFragment : Fragment, GoogleApiClient.IConnectionCallbacks, GoogleApiClient.IOnConnectionFailedListener
	{
		protected abstract void PlaceItemClicked(PlaceInfo placeInfo);

		protected GoogleApiClient GoogleApiClient { get; set; }
		protected PlacesAutoCompleteAdapter AutoCompleteAdapter { get; set; }
		protected BaseAdapter _emptyAdapterAdapter;

		protected PlaceInfo CurrentPlace { get; set; }
		protected TintAutoCompleteTextView AddressEditText { get; set; }
		protected string InitialAddress { get; set; }

		protected bool _isAutoCompleteActive = true;
		protected bool IsAutoCompleteActive
		{
			get
			{
				return _isAutoCompleteActive;
			}

			// Keeps the filter flag and the view's adapter in step with the field; the adapter is
			// null before OnCreate and the view before InitTextView, so each is checked.
			set
			{
				_isAutoCompleteActive = value;

				if (AutoCompleteAdapter != null)
				{
					((PlacesFilter)AutoCompleteAdapter.Filter).IsActive = value;
				}

				if (AddressEditText != null)
				{
					if (value)
					{
						AddressEditText.Adapter = AutoCompleteAdapter;
					}
					else
					{
						AddressEditText.Adapter = _emptyAdapterAdapter;
					}
				}
			}
		}

		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);

			GoogleApiClient = new GoogleApiClient.Builder(Activity, this, this)
				.AddApi(PlacesClass.GEO_DATA_API)
				.Build();

			_emptyAdapterAdapter = new PlacesAutoCompleteEmptyAdapter();
			// The flag is copied to the new adapter's filter on the next line, because a value set
			// before OnCreate only reached the backing field.
			AutoCompleteAdapter = new PlacesAutoCompleteAdapter(Activity, GoogleApiClient, null, null);

			((PlacesFilter)AutoCompleteAdapter.Filter).IsActive = IsAutoCompleteActive;
		}


		public override void OnStart()
		{
			base.OnStart();
			GoogleApiClient.Connect();
		}

		public override void OnStop()
		{
			GoogleApiClient.Disconnect();

			base.OnStop();
		}

		protected void InitTextView(TintAutoCompleteTextView view)
		{
			AddressEditText = view;
			AddressEditText.Threshold = 3;

			AddressEditText.Adapter = IsAutoCompleteActive ? AutoCompleteAdapter: _emptyAdapterAdapter;
			AddressEditText.ItemClick += (sender, e) =>
			{
				Activity.HideKeyboard();

				// The clicked position indexes AutoCompleteAdapter; with autocomplete off, the
				// empty adapter lists nothing to click.
				CurrentPlace = AutoCompleteAdapter[e.Position];
				PlaceItemClicked(CurrentPlace);
			};

			// The Dismiss event needs API 17 (JellyBeanMr1), so older devices run without this
			// handler.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.JellyBeanMr1)
			{
				AddressEditText.Dismiss += (sender, e) =>
				{
					if (IsAutoCompleteActive)
					{
						// Example: with suggestions listed and "Main St" typed, closing the
						// dropdown replaces the text with CurrentPlace's description or empties
						// it, so unmatched free text is not kept. Shorter text is left as typed,
						// but blank text drops CurrentPlace.
						if (AutoCompleteAdapter.Count > 0 && AddressEditText.Text.Length >= AddressEditText.Threshold)
						{
							ResetTextViewContent();
						}
						else
						{
							if (string.IsNullOrWhiteSpace(AddressEditText.Text))
							{
								CurrentPlace = null;
							}
						}
					}
				};
			}

			AddressEditText.EditorAction += (sender, e) =>
			{
				if (IsAutoCompleteActive && e.ActionId == ImeAction.Done)
				{
					ResetTextViewContent();
				}
				else
				{
					// Other actions are marked unhandled so the default editor handling still
					// runs.
					e.Handled = false;
				}
			};

			AddressEditText.KeyPress += (sender, e) =>
			{
				// Only the key-down of Enter resets the text, so one press does not act twice on
				// down and up.
				if (IsAutoCompleteActive && e.Event.Action == KeyEventActions.Down && e.KeyCode == Keycode.Enter)
				{
					ResetTextViewContent();
				}
				else
				{
					e.Handled = false;
				}
			};
		}

		protected void ResetTextViewContent()
		{
			Activity.HideKeyboard();

			// Blank text drops CurrentPlace first, so the branch below writes an empty string
			// rather than the old description.
			if (string.IsNullOrWhiteSpace(AddressEditText.Text))
			{
				CurrentPlace = null;
			}

			if (CurrentPlace != null)
			{
				AddressEditText.Text = CurrentPlace.Description;
			}
			else
			{
				AddressEditText.Text = "";
			}
		}

		//Google Api Client events-----------------------------------------------------------
		public virtual void OnConnected(Bundle connectionHint)
		{
			// The prefill runs on every connect, and InitTextView must have run first, because a
			// found place is written into AddressEditText.
			ComputeInitialAddress().Forget();
		}

		public virtual void OnConnectionSuspended(int cause)
		{
			Toast.MakeText(Activity, Resources.GetString(Resource.String.google_api_client_connection_suspended), ToastLength.Long).Show();
		}

		public virtual void OnConnectionFailed(ConnectionResult result)
		{
			Toast.MakeText(Activity, Resources.GetString(Resource.String.google_api_client_connection_failed), ToastLength.Long).Show();
		}
		//-----------------------------------------------------------------------------------

		protected async Task<PlaceInfo> GeocodePlaceInfoFromStringAsync(string strAddress)
		{
			PlaceInfo placeInfo = null;
			if (!string.IsNullOrWhiteSpace(strAddress))
			{
				// The first autocomplete prediction is taken as the match; a failed request (null)
				// and an empty result both leave placeInfo null.
				IEnumerable<PlaceInfo> places = await GoogleApiClient.GetAutocompletePredictionsAsync(strAddress);

				if (places != null)
				{
					placeInfo = places.FirstOrDefault();
				}
			}

			return placeInfo;
		}

		protected async Task<Address> GeocodeAddressFromStringAsync(string strAddress, bool persistsPlaceInfo = false)
		{
			Address address = null;
			if (!string.IsNullOrWhiteSpace(strAddress))
			{
				IEnumerable<PlaceInfo> places = await GoogleApiClient.GetAutocompletePredictionsAsync(strAddress);

				if (places != null)
				{
					PlaceInfo placeInfo = places.FirstOrDefault();
					// Example: "Main St" takes its first prediction, whose Description is geocoded
					// to at most one Address. With no predictions, placeInfo is null and the
					// lookup returns null. CurrentPlace changes only when an address is found and
					// persistsPlaceInfo is true.
					using (var geocoder = new Geocoder(Activity))
					{
						address = await geocoder.GetFromPlaceInfoAsync(placeInfo);

						if (address != null && persistsPlaceInfo)
						{
							CurrentPlace = placeInfo;
						}
					}
				}
			}

			return address;
		}

		protected async Task ComputeInitialAddress()
		{
			CurrentPlace = await GeocodePlaceInfoFromStringAsync(InitialAddress);

			if (CurrentPlace != null)
			{
				AddressEditText.Text = CurrentPlace.Description;
			}
		}
	}
}
