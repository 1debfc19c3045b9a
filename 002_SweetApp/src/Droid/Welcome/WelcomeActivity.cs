/*
 * Launcher entry point and share target. It initializes shared helpers, records any content shared
 * into the app, checks the API version, and then routes the user. A loaded user who still needs
 * onboarding goes to FirstLoopActivity. Otherwise a user with shared content goes to the new-sweet
 * screen and the rest go to MainActivity. When loading the user fails, a previously shown intro
 * leads straight to the connection screen; otherwise a three-page intro pager is built behind the
 * splash, which then fades out.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.OS;
using Android.Support.V4.View;
using Android.Support.V7.App;
using Android.Util;
using Android.Views;
using Android.Widget;
using TordaRix.Droid;
using TordaRix.Droid.UI;
using SweetApp.Api;
using SweetApp.Droid.Connection;
using SweetApp.Droid.Connection.FirstLoop;
using SweetApp.Droid.Main;
using SweetApp.Model.Config;
using SweetApp.Model.Sweets;
using SweetApp.Model.Users;
using System;
using System.Threading.Tasks;
using Android.Preferences;
using Android.Graphics.Drawables;
using Android.Text;
using Android.Text.Style;
using System.Text;
using Java.Lang;
using Plugin.CurrentActivity;
using Android.Graphics;
using Android.Provider;
using Android.Net;
using Android.Text.Util;
using Xamarin.Forms;

namespace SweetApp.Droid.Welcome
{
    /// <summary>
    /// The intent filter accepts ActionSend for JPEG, PNG and plain text, so sharing from another
    /// app also launches this activity.
    /// </summary>
    [Activity(ScreenOrientation = Android.Content.PM.ScreenOrientation.Portrait, MainLauncher = true)]
    [IntentFilter(new[] { Intent.ActionSend }, Categories = new[] { Intent.CategoryDefault }, DataMimeTypes = new[] { "image/jpeg", "image/png", "text/plain" })]
    public class WelcomeActivity : AppCompatActivity
    {
        ViewGroup _splashView;

        ViewPager _viewPager;
        WelcomePagerAdapter _adapter;

        TintButton _nextButton;
        // Compared with SweetType.None in LoadResourcesAsync to decide whether to open the
        // new-sweet screen.
        SweetType _intentSweetType;
        // For an image this holds the shared stream Uri as a string; for plain text it holds the
        // shared text itself.
        string _content;

        //-----------------------------------------
        #region Lifecycle

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The helpers must be initialized before the layout is inflated and anything else in
            // the app is used.
            base.OnCreate(savedInstanceState);

            Toolbox.Init(this);
            App.Init();
            Xamarin.Forms.Forms.Init(this, savedInstanceState);

            SetContentView(Resource.Layout.activity_welcome);

            _splashView = FindViewById<ViewGroup>(Resource.Id.splashView);

            var titleTextView = FindViewById<TextView>(Resource.Id.titleTextView);
            titleTextView.TextFormatted = GetTitle();

            string action = Intent.Action;
            string type = Intent.Type;
            // Only share intents with a MIME type set Photo, Link or Text; a normal launch leaves
            // both fields untouched.
            if (Intent.ActionSend.Equals(action) && type != null)
            {
                if (type.StartsWith("image/"))
                {
                    _intentSweetType = SweetType.Photo;

                    var imageUri = Intent.GetParcelableExtra(Intent.ExtraStream) as Android.Net.Uri;
                    if (imageUri != null)
                    {
                        _content = imageUri.ToString();
                    }
                }
                if (type.Equals("text/plain"))
                {
                    _content = Intent.GetStringExtra(Intent.ExtraText);

                    // Matches requires the whole text to be a URL, so text that contains a URL
                    // among other words is classed as Text.
                    if (Patterns.WebUrl.Matcher(_content).Matches())
                    {
                        _intentSweetType = SweetType.Link;
                    }
                    else
                    {
                        _intentSweetType = SweetType.Text;
                    }
                }
            }

            // Runs without being awaited; the splash stays visible while the version check and
            // user load go on.
            CheckVersionAndGoNextIfNeeded().Forget();
        }

        #endregion
        //-----------------------------------------

        //-----------------------------------------
        #region Get title

        ICharSequence GetTitle()
        {
            // Joins the four title strings with spaces and colours the second and fourth orange in
            // the BelloPro font.
            var color = Resources.GetColorCompat(Resource.Color.orange, Theme);
            var typeface = Fonts.BelloPro;

            var text1 = Resources.GetString(Resource.String.welcome_title1);
            var text2 = Resources.GetString(Resource.String.welcome_title2);
            var text3 = Resources.GetString(Resource.String.welcome_title3);
            var text4 = Resources.GetString(Resource.String.welcome_title4);

            SimpleSpanBuilder builder = new SimpleSpanBuilder();
            builder.Append(text1);
            builder.Append(" ");
            builder.Append(text2, new ForegroundColorSpan(color), new CustomTypefaceSpan("", typeface));
            builder.Append(" ");
            builder.Append(text3);
            builder.Append(" ");
            builder.Append(text4, new ForegroundColorSpan(color), new CustomTypefaceSpan("", typeface));
            return builder.Build();
        }

        #endregion

        //-----------------------------------------
        #region Actions

        async Task CheckVersionAndGoNextIfNeeded()
        {
            // Acceptable shows a non-cancellable notice and continues loading only once OK is
            // pressed. Rejected shows a notice and closes the app on OK. Any other status, or an
            // exception such as a network error, falls through to loading.
            bool canGoNext = true;
            // call the API to check that the version is OK
            using (var client = new ApiClient(null))
            {
                try
                {
                    VersionStatusObject versionStatus = await client.CheckCurrentApiVersion();
                    if (versionStatus.Status == VersionStatus.Acceptable)
                    {
                        Android.App.AlertDialog.Builder alertWindow = new Android.App.AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogStyle));
                        alertWindow.SetMessage(TordaRix.Droid._.s("config_api_version_acceptable"));
                        alertWindow.SetPositiveButton(Resource.String.ok, (negSender, negE) =>
                        {
                            LoadResourcesAsync().Forget();
                        });
                        alertWindow.SetCancelable(false);
                        alertWindow.Show();

                        canGoNext = false;
                    }
                    else if (versionStatus.Status == VersionStatus.Rejected)
                    {
                        Android.App.AlertDialog.Builder alertWindow = new Android.App.AlertDialog.Builder(new ContextThemeWrapper(this, Resource.Style.AlertDialogStyle));
                        alertWindow.SetMessage(TordaRix.Droid._.s("config_api_version_rejected"));
                        alertWindow.SetPositiveButton(Resource.String.ok, (negSender, negE) =>
                        {
                            Finish();
                        });
                        alertWindow.SetCancelable(false);
                        alertWindow.Show();

                        canGoNext = false;
                    }
                }
                catch (System.Exception)
                {
                }
            }

            if (canGoNext)
            {
                await LoadResourcesAsync();
            }
        }

        // Tries to load and refresh the current user, then routes to the right screen; any
        // exception is treated as "not signed in".
        async Task LoadResourcesAsync()
        {
            // Check if intro was already shown
            ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(this);
            // Set by StartConnectionActivity(true) once the intro pages have been gone through.
            bool wasShown = sharedPreferences.GetBoolean(Constants.IntroShownPrefKey, false);

            try
            {
                // try to load the current user
                await CurrentUserManager.Instance.LoadAndGetCurrentUserAsync();
                // The three steps run in order, and a failure at any of them jumps to the catch
                // block.
                await CurrentUserManager.Instance.RefreshCurrentUserAsync();
                await CurrentUserManager.Instance.LoadFirstUserDataAsync();

                // if we have loaded the current user then we go to the main activity
                UserProfilePrivate currentUser = CurrentUserManager.Instance.CurrentUser;
                // Onboarding is checked first, so shared content is not forwarded while the first
                // loop is still needed.
                if (currentUser.NeedFirstLoop())
                {
                    StartFirstLoopActivity();
                }
                else if (_intentSweetType != SweetType.None)
                {
                    StartNewSweetActivity();
                }
                else
                {
                    StartMainActivity();
                }
            }
            catch (System.Exception ex)
            {
                // Logs the exception and then routes as a signed-out user.
                Console.WriteLine("{0}", ex);
                // else we go to the connection activity
                if (wasShown)
                {
                    StartConnectionActivity(false);
                }
                else
                {
                    // The intro pager is only built in this branch; in the other paths the splash
                    // stays up until the next activity replaces this one.
                    _viewPager = FindViewById<ViewPager>(Resource.Id.viewPager);
                    _viewPager.Background = new GradientDrawable(GradientDrawable.Orientation.LeftRight,
                        new int[] { Resources.GetColorCompat(Resource.Color.blue1, Theme),
                    Resources.GetColorCompat(Resource.Color.blue2, Theme) });

                    _adapter = new WelcomePagerAdapter(this);
                    _viewPager.Adapter = _adapter;
                    _viewPager.PageSelected += (sender, e) =>
                    {
                        var textResId = 0;

                        switch (e.Position)
                        {
                            // Each of the three pages gives the button its own label.
                            case 0: textResId = Resource.String.connect_first_next; break;
                            case 1: textResId = Resource.String.connect_second_next; break;
                            case 2: textResId = Resource.String.connect_third_next; break;
                        }
                        _nextButton.SetText(textResId);
                    };

                    _nextButton = FindViewById<TintButton>(Resource.Id.nextButton);
                    _nextButton.Click += HandleNextClick; ;
                    _nextButton.SetText(Resource.String.connect_first_next);

                    // Fades the splash out to reveal the intro pager set up above.
                    HideSplash();
                }
            }
        }

        void HandleNextClick(object sender, System.EventArgs e)
        {

            // Page 2 is the last of the three intro pages, so next leaves for the connection
            // screen.
            if (_viewPager.CurrentItem == 2)
            {
                StartConnectionActivity(true);
            }
            else
            {
                _viewPager.SetCurrentItem(_viewPager.CurrentItem + 1, true);
            }
        }

        void HideSplash()
        {
            var fadeOut = new Android.Views.Animations.AlphaAnimation(1, 0);
            // Uses the platform's medium animation time, then sets the view to Gone so the hidden
            // splash no longer takes up layout or touches.
            fadeOut.Duration = Resources.GetInteger(Android.Resource.Integer.ConfigMediumAnimTime);
            fadeOut.AnimationEnd += (sender, e) =>
            {
                _splashView.Visibility = ViewStates.Gone;
            };
            _splashView.StartAnimation(fadeOut);

        }

        void StartMainActivity()
        {
            var intent = new Intent(this, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
            this.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.scale_and_fade_out);
            this.Finish();
        }

        void StartNewSweetActivity()
        {
            // Opens the new-sweet screen with the shared type and content captured in OnCreate.
            var intent = NewSweet.NewSweetActivity.CreateIntent(this, 0, null, _intentSweetType, _content);
            intent.AddFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
            this.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.scale_and_fade_out);
            this.Finish();
        }

        void StartConnectionActivity(bool isFirstLaunch)
        {
            var intent = SweetApp.Droid.Connection.ConnectionActivity.CreateIntent(this);
            intent.AddFlags(ActivityFlags.ClearTop);
            StartActivity(intent);

            // Only when leaving through the intro is the shown flag saved, so later failed loads
            // skip the intro and use the plain fade transition.
            if (isFirstLaunch)
            {
                // persist intro was shown
                ISharedPreferences sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(this);

                var editor = sharedPreferences.Edit();
                editor.PutBoolean(Constants.IntroShownPrefKey, true);
                // Apply writes the preference in the background without blocking the UI thread.
                editor.Apply();

                this.OverridePendingTransition(Resource.Animation.pop_increase_enter, Resource.Animation.pop_increase_exit);
            }
            else
            {
                this.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.scale_and_fade_out);
            }
            this.Finish();
        }

        // Clears this activity so that Back from onboarding does not return to the splash.
        void StartFirstLoopActivity()
        {
            var intent = new Intent(this, typeof(FirstLoopActivity));
            intent.AddFlags(ActivityFlags.ClearTop);
            StartActivity(intent);
            this.OverridePendingTransition(Resource.Animation.fade_in, Resource.Animation.scale_and_fade_out);
            this.Finish();
        }

        #endregion
    }
}
